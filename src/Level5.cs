/*
 * Magic altar tutorial plus a cavalry capture tracker. A NEWUNIT_DISMISS event shows the arrow and
 * dialog 1000. Dismissing that dialog disables player control, shows the magic popups and a tip
 * under the HUD's UI, then waits for a tap before restoring control and showing the first
 * objective. Captures and losses of EgyptCavalry buildings move a count toward three and toggle
 * each one's Marker child. Selecting a magic target hides the wizard and disables Magic.
 */
using UnityEngine;
using System.Collections;

public class Level5 : MonoBehaviour,EventListener
{
	public GameObject wizard;
	public Magic magic;
	public GameObject arrow;
	public GameObject tipPrefab;
	
	/// <summary>
	/// Net EgyptCavalry count: it goes up on each capture and down on each loss, with no bounds.
	/// </summary>
	int captureCount;
	
	GameObject tipsInstance;
	
	void Start ()
	{
		EventManager.RegisterListener (this);
	}
	
	#region EventListener implementation
	public void OnEvent (EventsEnum theEvent, params object[] datos)
	{
	
			if (theEvent == EventsEnum.DIALOG_DISMISS) {
				int choice = (int)datos [0];
				switch (choice) {
					case 1000://Show magic tips
						PlayerController.ToggleEnable (false);
						PlayerController.GetHud ().ShowMagicPopUps ();
						
						tipsInstance = Instantiate(tipPrefab) as GameObject;
						tipsInstance.transform.parent = PlayerController.GetHud().newUIInstance.transform;
						tipsInstance.transform.localPosition = new Vector3(-122.78f,214.29f,0);
						tipsInstance.transform.localScale = new Vector3(0.98f,1.07f,1f);
						
						StartCoroutine ("WaitForTap");
					break;
				}
			}
			if (theEvent == EventsEnum.NEWUNIT_DISMISS) {
					arrow.active=true;					
					PlayerController.GetHud().ShowDialog("This is your magic Altar","Please take a moment to learn about it",false,1000);
			}
			if (theEvent == EventsEnum.BASE_WIN) {
				Foundation found = (Foundation)datos [0];
				if (found.name == "EgyptCavalry") {
					captureCount++;
					found.transform.FindChild ("Marker").gameObject.SetActiveRecursively (false);
					// Example: the second capture leaves the count at 2 and reports 1 more to go,
					// and the third gives the trophy. Losing one and retaking it brings the count
					// back to 3, which shows the trophy again.
					if (captureCount < 3) {
						PlayerController.GetHud ().ShowMessage ("Building Captured, only " + (3 - captureCount) + " more to go!");
					} else {
						PlayerController.GetHud ().ShowTrophy ("It's better on horse!.", "horse");
					}
				}
			}
			if (theEvent == EventsEnum.BASE_LOSE) {
				Foundation found = (Foundation)datos [0];
				if (found.name == "EgyptCavalry") {
				captureCount--;
				found.transform.FindChild ("Marker").gameObject.SetActiveRecursively (true);
				PlayerController.GetHud ().ShowMessage ("We lost a Cavalry, take it back!");
				}
			}
		if(theEvent == EventsEnum.MAGIC_TARGET_SELECTED){
				wizard.SetActiveRecursively(false);
				magic.enabled = false;
		}
	}
	#endregion
	
	IEnumerator WaitForTap(){
			// Polls once per frame; GetButtonDown is true only on the frame of the press.
			while(!Input.GetButtonDown("Fire1")){
				yield return 0;
			}
			// Resets timeScale to 1 before returning control, so play runs at normal speed.
			Time.timeScale = 1;
			DoneWaiting();
	}
	
	void DoneWaiting(){
			tipsInstance.SetActiveRecursively(false);
			PlayerController.ToggleEnable(true);
			PlayerController.GetHud().HideMagicPopUps();
			arrow.active=false;
			// Expects an ObjectivesShower on this same GameObject.
			this.GetComponent<ObjectivesShower>().ShowIt(0);
	}
}
