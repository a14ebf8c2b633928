/*
 * A capturable gate that opens for nearby units of one side. Start records the closed door angles
 * and polls Sense every half second, and Sense opens or closes the doors. Affect applies attacks
 * and, when the count reaches zero, removes the doors and flag.
 */
using UnityEngine;

public class Gates : AttackableBase {

	private GameObject gateA;
	private GameObject gateB;
	private Vector3 originalRotA;
	private Vector3 originalRotB;
	private bool isOpen;
	public float openingDistance = 10f;
	public bool isEnemy = true;
	
	public override void Start(){
		base.Start();
		if(allowedAttacker != null && allowedAttacker != string.Empty){
			// Spawned units are instantiated copies whose names end in "(Clone)", so the suffix
			// lets this name match the attacker argument.
			allowedAttacker = allowedAttacker+"(Clone)";
		}
		gateA = transform.FindChild("door/door_a").gameObject;
		gateB = transform.FindChild("door/door_b").gameObject;
		originalRotA = gateA.transform.eulerAngles;
		originalRotB = gateB.transform.eulerAngles;
		flag = transform.FindChild("Flag").gameObject;
		counter = transform.FindChild("Flag/Counter").GetComponent<TextMesh>();
		counter.text = count.ToString();
		ProcessColors();
		InvokeRepeating("Sense", 1f, .5f);
	}
	
	public override void Affect(string attacker, string attackerCivilization, float amount, string conqueror, int layer, bool win){
		// Player attacks from any unit other than allowedAttacker are ignored while the gate isn't
		// already tagged Player. Enemy attacks, and attacks on gates whose allowedAttacker is
		// empty, always count.
		if(allowedAttacker != string.Empty && attacker != allowedAttacker && conqueror == "Player" && conqueror != gameObject.tag){
			return;
		}
		Count += amount;
		if(count <= 0){
			flag.SetActiveRecursively(false);
			gateA.active = false;
			gateB.active = false;
			EventManager.Notify(EventsEnum.BASE_WIN, this);
			GlobalEffects.PlayBaseWon();
		}
	}

	private void Sense(){
		if(enabled){
			HitAndGo h = null;
			// isEnemy picks which side's units within openingDistance open the gate.
			if(isEnemy){
				h = SpawnManager.GetEnemyNear(transform.position, openingDistance);
			}else{
				h = SpawnManager.GetPlayerNear(transform.position, openingDistance);
			}
			if(h != null){
				if(!isOpen){
					Open();
				}
			}else{
				if(isOpen){
					Close();
				}
			}
		}else{
			// Once disabled, the gate stops polling and stays as it is.
			CancelInvoke("Sense");
		}
	}
	
	private void Open(){
		isOpen = true;
		// Doors swing to fixed angles over one second; Close returns them to the angles stored in
		// Start.
		iTween.RotateTo(gateA, new Vector3(0,-200,0), 1f);
		iTween.RotateTo(gateB, new Vector3(0,20,0), 1f);
	}
	
	private void Close(){
		isOpen = false;
		iTween.RotateTo(gateA, originalRotA, 1f);
		iTween.RotateTo(gateB, originalRotB, 1f);
	}

	
}
