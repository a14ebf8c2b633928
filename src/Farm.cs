/*
 * A capturable base that, once taken, repeatedly produces a coin that rises out of the ground.
 * Affect applies attacks and handles capture, and AdjustProductionRate schedules DoProduce.
 */
using UnityEngine;

public class Farm : AttackableBase {

	private GameObject farmer;
	private GameObject coin;
	private GameObject coinInstance;
	private Vector3 coinPosition;
	private bool isGained;

	public override void Start(){
		base.Start();
		farmer = transform.FindChild("Farmer").gameObject;
		farmer.SetActiveRecursively(false);
		coin = transform.FindChild("Coin").gameObject;
		coinPosition = coin.transform.position;
		Vector3 origin = coinPosition;
		// Hides the coin one full height below its resting spot, so spawned copies can be tweened
		// up to coinPosition.
		origin.y -= coin.renderer.bounds.extents.y *2;
		coin.transform.position = origin;
		coin.active = false;
		counter = transform.FindChild("Flag/Counter").GetComponent<TextMesh>();
		counter.text = ((int)count).ToString();
        enterPoint = transform.FindChild("EnterPoint");
		ProcessColors();
	}

	public override void Affect(string attacker, string attackerCivilization, float amount, string conqueror, int layer, bool win){
		Count += amount;
		// Cancels the current schedule so repeated hits don't stack DoProduce calls.
		CancelInvoke("DoProduce");
		if(count <= 0){
			isGained = true;
			farmer.SetActiveRecursively(true);
            enterPoint.gameObject.layer = layer;
            enterPoint.tag = conqueror;
			tag = conqueror;
			AnimateFlag(!win);
			if(win){
				EventManager.Notify(EventsEnum.BASE_WIN, this);
			}else{
				EventManager.Notify(EventsEnum.BASE_LOSE, this);
			}
			// After capture the count is set back to a positive value for the new owner.
			Count = 1f;
		}
		if(isGained){
			AdjustProductionRate();
		}
		
	}

	private void AdjustProductionRate(){
		float big = 4;
		// The interval is 10 - 4*(count/maxCount) seconds: count 50 of 100 gives 8 s, and a full
		// farm gives 6 s. The first coin comes after 5 s.
		float inv = big * (count/maxCount);
		InvokeRepeating("DoProduce", 5, 10 - inv);
	}

	private void DoProduce(){
		// Only one coin exists at a time; production waits until the previous coin is gone.
		if(coinInstance != null){
			return;
		}
		EventManager.Notify(EventsEnum.COIN_PRODUCED, this);
		GameObject g = (GameObject)Instantiate(coin, coin.transform.position, coin.transform.localRotation);
		g.SetActive(true);
		g.audio.volume = Preferences.GetFloat ("fxVolume", 1f);
		g.audio.Play();
		coinInstance = g;
		iTween.MoveTo(g, coinPosition, .5f);
	}
}
