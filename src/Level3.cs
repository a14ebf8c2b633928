/*
 * Tutorial steps for this level, driven by events. Dismissing a dialog moves the chain forward: id
 * 100 leads to 6, and 6 leads to 7, toggling the arrow, the upgrade button, the popups and timers
 * along the way. The first farm capture opens the chain after one second. Coin events show and
 * hide timer3. Winning only takes effect once GreekCalvary has been upgraded, in whichever order
 * the two events arrive.
 */
using UnityEngine;
using System.Collections;

public class Level3 : MonoBehaviour,EventListener
{
	public TimerToHide timer1;
	public TimerToHide timer2;
	public TimerToHide timer3;
	public Foundation calvary;
	
	public GameObject arrow;
	
	bool firstCaptured;
	bool firstUpgraded;
	bool firstCoin;
	bool displayed;
	
	/// <summary>
	/// Set when GAME_WON arrives before the GreekCalvary upgrade, so that the later upgrade ends
	/// the game.
	/// </summary>
	bool wasWon;
	
	void Start ()
	{
		EventManager.RegisterListener (this);
		arrow.SetActiveRecursively (false);
	}
	
	#region EventListener implementation
	public void OnEvent (EventsEnum aEvent, params object[] data)
	{
		if (aEvent == EventsEnum.DIALOG_DISMISS) {
			// For DIALOG_DISMISS the first argument is the int id of the dismissed dialog.
			int d = (int)data [0];
			switch (d) {
				case 2:
					timer1.Reset ();
					break;
				// Dialog 100 comes from WaitForIt2 after the farm capture.
				case 100:
					PlayerController.GetHud ().ShowDialog ("Level3_title4", "Level3_m4", false, 6);
					break;
				// Shows the arrow and the upgrade button, opens the popups only if they aren't
				// already showing, then chains to dialog 7.
				case 6:
					arrow.SetActiveRecursively (true);
					PlayerController.GetHud ().upgrade.SetActiveRecursively (true);
					if (!PlayerController.GetHud ().showingPopUp) {
						PlayerController.GetHud ().ShowPopUps ();
					}
					PlayerController.GetHud ().ShowDialog ("Level3_title5", "Level3_m5", false, 7);
					break;
				// Ends the upgrade step: re-enables the update menu, hides the popups and arrow,
				// awards a trophy and restarts timer2.
				case 7:
					PlayerController.GetHud ().disableUpdateMenu = false;
					PlayerController.GetHud ().HidePopUps ();
					arrow.SetActiveRecursively (false);
					PlayerController.GetHud ().ShowTrophy ("Vegetables are good for You!", "vegetables");
					timer2.gameObject.SetActiveRecursively (true);
					timer2.Reset ();
					break;
			}
		}
		// Each consumed coin hides timer3, while only the first produced coin shows it again.
		if (aEvent == EventsEnum.COIN_CONSUMED) {
			timer3.gameObject.SetActiveRecursively (false);
		}
		if (aEvent == EventsEnum.COIN_PRODUCED && !firstCoin) {
			firstCoin = true;
			timer3.gameObject.SetActiveRecursively (true);
			timer3.Reset ();
		}
		// firstCaptured limits this to the first capture of the building named Farm.
		if (aEvent == EventsEnum.BASE_WIN && !firstCaptured) {
			Foundation found = (Foundation)data [0];
			if (found.name == "Farm") {
				firstCaptured = true;
				StartCoroutine (WaitForIt2 ());
			}
		}
		if (aEvent == EventsEnum.BASE_UPGRADED && !firstUpgraded) {
			Foundation found = (Foundation)data [0];
			if (found.name == "GreekCalvary") {
				firstUpgraded = true;
				PlayerController.GetHud ().ShowTrophy ("A Room for the Children", "room_for");
				if (wasWon) {//Tutorial ended
					PlayerController.GetHud ().GameWon ();
				}
			}
		}
		// Example: if GAME_WON comes first, wasWon is set and the upgrade hint shows once; the
		// later GreekCalvary upgrade then calls GameWon. If the upgrade came first, the branch
		// below wins at once.
		if (aEvent == EventsEnum.GAME_WON && !firstUpgraded && !displayed) {
			wasWon = true;//Tutorial ended
			displayed = true;
			PlayerController.GetHud ().ShowMessage("Level3_upgrade");
			timer2.gameObject.SetActiveRecursively (true);
			timer2.Reset ();
		}
		if (aEvent == EventsEnum.GAME_WON && firstUpgraded){
			PlayerController.GetHud().GameWon ();
		}
	}
	#endregion
	
	IEnumerator WaitForIt2 ()
	{
		yield return new WaitForSeconds (1f);
		timer2.gameObject.SetActiveRecursively (true);
		timer2.Reset ();
		// Clears the current selection and any open popups, so the dialog appears over a clean
		// HUD.
		BaseManager.Deselect (BaseManager.selected);
		if (PlayerController.GetHud ().showingPopUp) {
			PlayerController.GetHud ().HidePopUps ();
		}
		PlayerController.GetHud ().ShowDialog ("Level3_title2", "Level3_m3", false, 100);
	}
	
}
