/*
 * Runs a timed siege: Process starts KeepAttacking repeating, each call spending one power on a -2
 * hit to the target, and CancelAttack unregisters and destroys the unit once power runs out, the
 * target's Count reaches zero or its tag matches the attacker's side.
 */
using UnityEngine;

public class Hero : Tank {
	GameObject hero;
	bool affecting;
	AttackableBase f;
	string conqueror;
	int layer;
	bool win;
	
	// Use this for initialization
	public override void Start () {
		base.Start ();
		hero = transform.FindChild ("Hero").gameObject;
	}
	
	public override void Process (AttackableBase f) {
		// The affecting flag lets only the first call start the loop, so later calls are ignored.
		if (affecting)
			return;
		affecting = true;
		hero.animation.Play ("attack");
		if (isEnemy){
			layer = 10;
			conqueror = "Enemy";
		}
		else {
			layer = 9;
			conqueror = "Player";
		}
		win = layer == 9;
		this.f = f;
		transform.LookAt (f.build.transform.position);
		InvokeRepeating ("KeepAttacking" ,0.8f, 1.42f);
	}
	
	void KeepAttacking () {
		if (power > 0) {
			audio.volume = Preferences.GetFloat ("fxVolume", 1f);
			audio.Play ();
			f.Affect(gameObject.name, civilization, -2f, conqueror, layer, win);
			if ((f.Count<=0 || f.tag == conqueror)) {
				CancelAttack();
			}
			power--;
			UpdatePower ();
		}
		else {
			CancelAttack ();
		}
	}
	
	void CancelAttack () {
		CancelInvoke ("KeepAttacking");
		if (isEnemy)
			SpawnManager.UnRegisterEnemy (this); 
		else
			SpawnManager.UnRegisterPlayer(this);
		Destroy (gameObject);
	}
}
