/*
 * Drives the computer opponent's attacks. Start picks an AI by difficulty and starts a repeating
 * AttackCycle. In each cycle the AI chooses source bases and a target, and every chosen source
 * attacks that target. Static methods let other code stop, restart or trigger cycles through the
 * single instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyController : MonoBehaviour {
	public string civilizationName;

	/// <summary>
	/// Seconds between attack cycles; 0 means the AI's own frequency is used.
	/// </summary>
	public float overrideFrequency;
	
	[SerializeField]
	public AttackableBase[] hardAttackList;

	public AIInterface ai;
	public static bool defeated = false;
	

	static EnemyController instance;

	public void Awake(){
		instance = this;
		enabled = false;
	}
	
	public void Start () {
		switch(DifficultyManager.difficulty){
		// Easy and casual difficulty share the same AI.
		case DifficultyEnum.EASY:
		case DifficultyEnum.CASUAL:
			ai = new EasyAI();
			break;
		case DifficultyEnum.MEDIUM:
			ai = new MediumAI();
			break;
		case DifficultyEnum.HARD:
			ai = new HardAI();
			break;
			
		}

		ai.SetCivilizationName(instance.civilizationName);
		StartAttacking();
	}


	public static void ToggleEnable(bool enabled){
		instance.enabled = enabled;
	}

	public static EnemyController GetInstance(){
		return instance;
	}


	/// <summary>
	/// BeingAttacked also calls this directly; once defeated is set, the repeating schedule ends.
	/// </summary>
	private void AttackCycle(){
		if(defeated){
			CancelInvoke("AttackCycle");
			return;
		}
		Dictionary<AttackableBase,float> sources = ai.SelectSources(BaseManager.bases);
		AttackableBase target = ai.SelectTarget(hardAttackList, BaseManager.bases, sources);
		// This means there's sources to use to attack and a target to attack...
		if(sources != null && target != null){
			foreach(AttackableBase source in sources.Keys){
				// The AI gives a percentage for each source, so 60 becomes 0.6 of that base's
				// units.
				source.attackPercentage = sources[source]/100f;
				source.Attack(true, target);
			}
		}
	}

	public static void StopAttacking(){
		if(instance != null){
			instance.StopAllCoroutines();
			instance.CancelInvoke("AttackCycle");
		}
	}

	public static void StartAttacking(){
		if(instance != null){
			// The first cycle runs 3 seconds after this call, then repeats at the chosen interval.
			instance.InvokeRepeating("AttackCycle", 3f, instance.overrideFrequency == 0?instance.ai.GetAttackFrecuency():instance.overrideFrequency);
		}
	}
	public static void Restarting(){
		if(instance != null){
			instance.CancelInvoke("AttackCycle");
		}
	}
    public static void BeingAttacked(){
		if(instance == null){
			return;
		}
		if(instance.ai == null) return;
		// Lets the AI answer an attack with an extra cycle outside the schedule.
		if(instance.ai.CanCounterAttack()){
			instance.AttackCycle();
		}
	}
	
	
}
