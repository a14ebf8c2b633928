/*
 * Tower-defense level. Dismissing dialog 2 or skipping the dialog enables the assigned spawner.
 * Once the waves finish, it checks twice a second and wins when no enemies remain. Losing a base
 * stops spawning and shows dialog 10, whose dismissal loses the game.
 */
using UnityEngine;

public class Level8 : MonoBehaviour,EventListener
{
	public TDSpawner spawner;
	#region EventListener implementation
	void Start ()
	{
		EventManager.RegisterListener (this);
	}
	
	public void OnEvent (EventsEnum theEvent, params object[] datos)
	{
		if (theEvent == EventsEnum.DIALOG_DISMISS) {
			int choice = (int)datos [0];
			switch (choice) {
				case 2:
					spawner.enabled = true;
					break;
				case 10:
					PlayerController.GameLost ();
					break;
			}
		}
		if (theEvent == EventsEnum.DIALOG_SKIPPED){
			spawner.enabled = true;
		}
		if (theEvent == EventsEnum.WAVES_FINISHED) {
			InvokeRepeating ("WaitForEnemies", 0.5f, 0.5f);
		} else if (theEvent == EventsEnum.BASE_LOSE){
			// Disables the TDSpawner on this GameObject, which is not necessarily the one in the
			// spawner field.
			GetComponent<TDSpawner>().enabled = false;
			PlayerController.GetHud().ShowDialog("Our Faith is lost.","We can not loose this village\nEvery man is important in our campaign.\n",true,10);
		}
	}
	#endregion
	
	void WaitForEnemies ()
	{
		// The first check that finds no enemies cancels the repeat, so GameWon is called once.
		if (!SpawnManager.EnemiesLeft(240000)) {
			CancelInvoke("WaitForEnemies");
			PlayerController.GetHud().GameWon();
		}
	}
}
