/*
 * Survival level. At game start it stops enemy controller attacks and starts this object's
 * TDSpawner. If the waves finish, the game is lost. After each capture, the game is won once no
 * base tagged Enemy or Neutral remains.
 */
using UnityEngine;

public class Viking_level4 : MonoBehaviour,EventListener
{
	#region EventListener implementation
	void Start ()
	{
		EventManager.RegisterListener (this);
	}
	
	public void OnEvent (EventsEnum theEvent, params object[] datos)
	{
		if (theEvent == EventsEnum.GAME_STARTED) {
			EnemyController.ToggleEnable(false);
			EnemyController.StopAttacking();
			TDSpawner spawner = GetComponent<TDSpawner>();
			spawner.DoStart();
		} else if (theEvent == EventsEnum.WAVES_FINISHED) {
			PlayerController.GetHud().GameLoss();
		} else if (theEvent == EventsEnum.BASE_WIN){
			bool hasMore = false;
			// The loop stops at the first enemy or neutral base it finds.
			foreach(AttackableBase abase in BaseManager.bases){
				if(abase.tag=="Enemy" || abase.tag =="Neutral"){
					hasMore = true;
					break;
				}
			}
			if(!hasMore){
				PlayerController.GetHud().GameWon();
			}
		}
	}
	#endregion
}
