/*
 * A capturable tower that shoots at units of other sides within range and changes owner when its
 * count falls to zero. Start registers it with BaseManager, finds its child parts and starts
 * ProtectTower. ProtectTower picks a nearby target by the tower's tag every frequency seconds,
 * fires arrows at it and lowers its power. Affect adds attacks to Count and, on capture, hands the
 * tower, its entry point and the layer to the conqueror, then sends BASE_WIN or BASE_LOSE.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tower : AttackableBase
{
	public float range = 10;
	public float frequency = 1.5f;
	public GameObject splatPrefab;

	private GameObject arrows;
	private ParticleEmitter arrowsPE;

	public Material perimeterMaterial;

	public override void Start()
	{
		base.Start();
		BaseManager.Register(this);
		build = transform.FindChild("Build").gameObject;
		ProcessColors();
		arrows = transform.FindChild("Arrows").gameObject;
		arrowsPE = arrows.GetComponent<ParticleEmitter>();
		counter = transform.FindChild("Flag/Counter").GetComponent<TextMesh>();
		counter.text = ((int)count).ToString();
		this.enterPoint = transform.FindChild("EnterPoint");
		// Unity names instantiated copies with a "(Clone)" suffix, and the suffix is appended so
		// the name can match such copies.
		if(allowedAttacker != null && allowedAttacker != string.Empty)
			allowedAttacker += "(Clone)";
		Count = count;
		StartCoroutine(ProtectTower());
	}

	public override void Affect(string attacker, string attackerCivilization, float amount, string conqueror, int layer, bool win)
	{
		// The attack is ignored when a specific attacker is required, this is not that attacker,
		// and the attack would hand a tower the Player doesn't yet own to the Player.
		if(allowedAttacker != string.Empty && attacker != allowedAttacker && conqueror == "Player" && conqueror != gameObject.tag)
			return;
		Count += amount;
		if(count <= 0)
		{
			// A captured tower restarts at 1 rather than at zero or below.
			Count = 1;
			enterPoint.gameObject.layer = layer;
			enterPoint.tag = conqueror;
			this.gameObject.tag = conqueror;
			AnimateFlag(!win);
			if(win)
				EventManager.Notify(EventsEnum.BASE_WIN, this);
			else
				EventManager.Notify(EventsEnum.BASE_LOSE, this);
		}
	}

	private IEnumerator ProtectTower()
	{
		// A random start delay of up to 1.5 seconds spreads out the firing of towers that start
		// together.
		yield return new WaitForSeconds(Random.Range(0, 1.5f));
		var pos = transform.position;
		var waitDelta = 0.0f;
		while(enabled)
		{
			if(canAttack && !isBlocked)
			{
				HitAndGo target = null;
				// A neutral tower attacks spawns, a Player tower attacks enemies and an Enemy
				// tower attacks player units. Any other tag finds no target.
				if(this.gameObject.tag == "Neutral")
				{
					target = SpawnManager.GetSpawnNear(pos, range);
				}
				else if(this.gameObject.tag == "Player")
				{
					target = SpawnManager.GetEnemyNear(pos, range);
				}
				else if(this.gameObject.tag == "Enemy")
				{
					target = SpawnManager.GetPlayerNear(pos, range);
				}
				if(target != null)
				{
					arrows.transform.LookAt(target.transform.position);
					arrowsPE.Emit();
					audio.volume = Preferences.GetFloat("fxVolume", 1);
					audio.Play();
					// Tanks lose 0.3 per hit instead of 1, so a tank with power 3 survives 9 hits
					// and falls on the 10th.
					if(target is Tank)
					{
						target.power -= 0.3f;
					}
					else
					{
						target.power --;
					}
					target.UpdatePower();
					if(target.power <= 0)
					{
						// The target is unregistered before it is destroyed, so no other tower
						// keeps picking it.
						if(target.isEnemy)
						{
							SpawnManager.UnRegisterEnemy(target);
						}
						else
						{
							SpawnManager.UnRegisterPlayer(target);
						}
						yield return new WaitForSeconds(waitDelta); // Wait so that particle effects can be seen
						// The target may have been destroyed during the wait, and Unity's null
						// check catches that.
						if(target != null)
						{
							Instantiate(splatPrefab, target.transform.position, Quaternion.identity);
							Destroy(target.gameObject);
						}
					}
				}
			}
			yield return new WaitForSeconds(frequency - waitDelta);
			// Emission is switched off after each wait, so the arrows stop until the next shot.
			arrowsPE.emit = false;
		}
	}
}
