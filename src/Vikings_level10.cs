/*
 * At game start, enables and starts every TDSpawner component on this GameObject, so several can
 * run together.
 */
using UnityEngine;

public class Vikings_level10 : MonoBehaviour,EventListener
{
	#region EventListener implementation
	void Start ()
	{
		EventManager.RegisterListener (this);
	}
	
	public void OnEvent (EventsEnum theEvent, params object[] datos)
	{
		if (theEvent == EventsEnum.GAME_STARTED) {
			TDSpawner[] spawners = GetComponents<TDSpawner>();
			foreach(TDSpawner spawner in spawners){
				spawner.enabled = true;
				spawner.DoStart();
			}
		}
	}
	#endregion
}
