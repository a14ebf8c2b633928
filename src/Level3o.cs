/*
 * Wins the level once the player owns enough non-tower bases. On each base capture it counts the
 * bases tagged Player whose buildingName isn't Tower, and calls GameWon when that count equals
 * totalCount (7).
 */
using UnityEngine;

public class Level3o : MonoBehaviour,EventListener
{
	int totalCount=7;
	int count = 1;
	#region EventListener implementation

	void Start ()
	{
		EventManager.RegisterListener (this);
	}
	
	public void OnEvent (EventsEnum theEvent, params object[] datos)
	{
		if (theEvent == EventsEnum.BASE_WIN) {
			int containCount = 0;
			foreach(AttackableBase abase in BaseManager.bases){
				if(abase.buildingName != "Tower"){
					if(abase.tag == "Player"){
						containCount++;	
					}
				}
			}
			if(containCount == totalCount){
				PlayerController.GameWon();
			}
		}
	}
	#endregion	
}
