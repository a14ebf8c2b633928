/*
 * Resolves a one-shot hit: Process picks a life change from the unit's side and the layer of the
 * target's enter point, applies it with Affect, then unregisters and destroys the unit.
 */
using UnityEngine;

public class HitAndGo : MonoBehaviour {
	public float startTime;
	public float stoppingDistance = 0.5f;
	[HideInInspector]
	public float power;
	[HideInInspector]
	public GameObject target;
	[HideInInspector]
	public bool isEnemy;
	[HideInInspector]
	public string civilization;

	// Use this for initialization
	void Start () {
		enabled = false;
	}
	public virtual void UpdatePower () {}
	
	public virtual void Process (AttackableBase f) {
		// Used unchanged when the enter point's layer is neither 9 nor 10.
		float lifeReduction = -power;
		if (isEnemy) {
			switch (f.GetEnterPoint().gameObject.layer) {
			case 10:
				if (f.tag == "Enemy")
					lifeReduction = power;
				else {
					// Armor cuts the hit by a percentage plus a fixed 0.3: power 10 with armor
					// plus additionalArmor 30 gives -0.3 - (10 - 3) = -7.3, and the clamp below
					// keeps the result from turning positive.
					lifeReduction = -0.3f - (power - power * (f.armor + f.additionalArmor)/100);
					lifeReduction = lifeReduction > 0f ? 0f : lifeReduction; }
				break;
			case 9:
				lifeReduction = -0.3f - (power - power * (f.armor + f.additionalArmor)/100);
				lifeReduction = lifeReduction > 0f ? 0f : lifeReduction;
				break;
			default:
				break;
			}
		}
		
		else {
			switch (f.GetEnterPoint().gameObject.layer) {
			case 10:
				lifeReduction = -0.3f - (power - power * (f.armor + f.additionalArmor)/100);
				lifeReduction = lifeReduction > 0f ? 0f : lifeReduction;
				break;
			case 9:
				// A target on the player's own side gains power instead of losing it.
				lifeReduction = power;
				break;
			default :
				break;
			}
		}
		string conqueror;
		int layer;
		if (isEnemy) {
			layer = 10;
			conqueror = "Enemy";
		}
		else {
			layer = 9;
			conqueror = "Player";
		}
		f.Affect (gameObject.name, civilization, lifeReduction, conqueror, layer, layer==9);
		if(isEnemy)
			SpawnManager.UnRegisterEnemy (this);
		else
			SpawnManager.UnRegisterPlayer (this);
		
		Destroy (gameObject);
	}
}
