/*
 * Restarts the music through the HUD when the game starts. The first time the special unit is
 * ready, it shows the Trojan Horse dialog after half a second.
 */
using UnityEngine;
using System.Collections;

public class Level6 : MonoBehaviour,EventListener
{
	bool shown = false;
	#region EventListener implementation
	
	void Start ()
	{
		EventManager.RegisterListener (this);
	}
	public void OnEvent (EventsEnum theEvent, params object[] datos)
	{
		if(theEvent == EventsEnum.GAME_STARTED){
			PlayerController.GetHud().StopAndPlayMusic();	
		}
		// shown limits the dialog to the first SPECIAL_UNIT_READY event.
		if(theEvent == EventsEnum.SPECIAL_UNIT_READY && !shown){
			shown = true;
			StartCoroutine(WaitForIt());
		}
	}
	IEnumerator WaitForIt(){
		yield return new WaitForSeconds(0.5f);
		PlayerController.GetHud().ShowDialog("Your Trojan Horse is Ready","Every time your special unit is ready\nyou will see the special flag rise.\nPay attention to it!",false,-1);
	}
	#endregion
}
