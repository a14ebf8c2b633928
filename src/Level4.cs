/*
 * Restarts the timer when dialog 1 is dismissed, and awards the Magic trophy the first time the
 * building named GreekHouse_Magic is captured.
 */
using UnityEngine;

public class Level4 : MonoBehaviour,EventListener
{
	public TimerToHide timer;
	
	bool firstCaptured;
	
	void Start ()
	{
		EventManager.RegisterListener (this);
	}
	
	#region EventListener implementation
	public void OnEvent (EventsEnum theEvent, params object[] datos)
	{
		if(theEvent == EventsEnum.DIALOG_DISMISS){
			int id = (int)datos[0];
			switch (id){
				case 1:
					timer.Reset();
				break;
			}
		}
		// firstCaptured lets the trophy be awarded only once, even if the house is lost and
		// retaken.
		if (theEvent == EventsEnum.BASE_WIN && !firstCaptured){
			Foundation found = (Foundation)datos[0];
			if (found.name == "GreekHouse_Magic") {
				firstCaptured = true;
				PlayerController.GetHud ().ShowTrophy ("It's a kind of Magic!", "magic");
			}
		}
	}
	#endregion
}
