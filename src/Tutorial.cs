/*
 * Level 1 tutorial driven by events. Game start stops play and shows dialog 0, and each dismissed
 * id leads to the next step: 0 to 1 to 100, then the first selection to 2, the tap wait to 4, and
 * the first capture to 5 and then 6. The game-won and game-lost events show dialogs 7 and 8, and
 * dismissing those calls GameWon or GameLost. isPlaying is off while a step is explained. hud is
 * cached in Start, which must run before any dialog event arrives.
 */
using UnityEngine;
using System.Collections;

public class Tutorial : MonoBehaviour,EventListener
{
	public GameObject tipsPrefab;
	public GameObject tapTip;
	public GameObject attackTip;
	public GameObject attackEnemyTip;
	
	HUD hud;
	bool firstCaptured;
	bool firstSelected;
	
	GameObject tipInstance;
	
	void Start ()
	{
		
		EventManager.RegisterListener (this);
		// All three tips start hidden, and later steps show them one at a time.
		tapTip.SetActiveRecursively(false);
		attackTip.SetActiveRecursively(false);
		attackEnemyTip.SetActiveRecursively(false);
		hud = PlayerController.GetHud();
	}
	
	#region EventListener implementation
	public void OnEvent (EventsEnum theEvent, params object[] datos)
	{
		if (theEvent == EventsEnum.DIALOG_DISMISS) {
			int choice = (int)datos [0];
			switch (choice) {
				// The story dialog chains to 1, keeping play stopped.
				case 0:
					PlayerController.GetInstance().isPlaying=false;
					hud.ShowDialog("Level1_title2","Level1_m2",true,1);
					break;
				// Shows the tap tip along with dialog 100, whose dismissal resumes play so the
				// player can select a base.
				case 1:
					hud.ShowDialog("Level1_title3","Level1_m3",true,100);
					tapTip.SetActiveRecursively(true);
					break;
				// Opens the upgrade popups, blocks popup updates and freezes time with timeScale
				// 0. The tip stays until WaitForTap sees a press and DoneWaiting runs.
				case 2:
					hud.ShowPopUps();
					
					PlayerController.GetInstance().canUpdatePopUp = false;
					hud.upgrade.SetActiveRecursively(true);
					hud.horse.gameObject.SetActiveRecursively(true);//Greek Horse
					
					Time.timeScale = 0;
					tipInstance = Instantiate(tipsPrefab) as GameObject;
					tipInstance.transform.parent = PlayerController.GetHud().newUIInstance.transform;
					tipInstance.transform.localPosition = new Vector3(-136.13f,271.2f,0);
					tipInstance.transform.localScale = new Vector3(0.9416283f,1.176651f,1f);
					StartCoroutine ("WaitForTap");
					break;
				case 4://attack
					PlayerController.ToggleEnable(true);
					attackTip.SetActiveRecursively(false);
				break;
				// Pans the camera over two seconds to a fixed spot that shows the enemy base.
				case 5://show enemy base
					iTween.MoveTo(Camera.main.gameObject,new Vector3(3.328955f,10.5291f,-10.56384f),2f);
					attackEnemyTip.SetActiveRecursively(true);
					PlayerController.GetHud().ShowDialog("Level1_title7","Level1_m7",true,6);
				break;
				// Enables both enemy and player control, starting the real fight.
				case 6://flee
					EnemyController.ToggleEnable(true);
					attackEnemyTip.SetActiveRecursively(false);
					PlayerController.ToggleEnable(true);
				break;
				case 7://game won
					PlayerController.GameWon();
				break;
				case 8://game lost
					PlayerController.GameLost();
				break;
				case 100:
					PlayerController.GetInstance().isPlaying=true;
				break;
			}
		}
		// Only one of these branches runs per event.
		if(theEvent == EventsEnum.GAME_STARTED){
			PlayerController.StartCheckingGameEnd();
			PlayerController.GetInstance().isPlaying=false;
			PlayerController.GetHud().ShowDialog("Level1_title1","Level1_m1",true,0);//Whole story
		} else if (theEvent == EventsEnum.BASE_SELECTED && !firstSelected) {
			firstSelected = true;
			
			tapTip.SetActiveRecursively(false);
			PlayerController.GetInstance().isPlaying=false;
			PlayerController.GetHud().HideInfo();
			PlayerController.GetHud().ShowDialog("Level1_title4","Level1_m4",true,2);//Upgrade
		} else if (theEvent == EventsEnum.BASE_WIN) {
			if (!firstCaptured) {
				firstCaptured = true;
				PlayerController.GetHud().ShowDialog("Level1_title6","Level1_m6",true,5);//Attack
			}
		} else if (theEvent == EventsEnum.GAME_WON) {
				PlayerController.GetHud().ShowDialog("Level1_title8","Level1_m8",true,7);//Won
		} else if (theEvent == EventsEnum.GAME_LOST) {
				PlayerController.GetHud().ShowDialog("I may have made a mistake","Well, this is embarrasing!\nno general before lost on such an easy quest.\nConsider trying again",true,8);
		}
	}
	#endregion
	
	/// <summary>
	/// yield 0 resumes every frame even while timeScale is 0, so the tap is still detected during
	/// the freeze.
	/// </summary>
	IEnumerator WaitForTap(){
			while(!Input.GetButtonDown("Fire1")){
				yield return 0;
			}
			Time.timeScale = 1;
			DoneWaiting();
	}
	
	/// <summary>
	/// Restores popup updates, swaps the upgrade tip for the attack tip and checks the selected
	/// base. It then pans the camera, turning isPlaying back on only when the two-second move ends,
	/// while dialog 4 is shown.
	/// </summary>
	void DoneWaiting(){
			PlayerController.GetInstance().canUpdatePopUp = true;
			attackTip.SetActiveRecursively(true);
			tipInstance.SetActiveRecursively(false);
			PlayerController.CheckForTank(BaseManager.selected);
			
			TW.Move(Camera.main.gameObject, new Vector3(10.04277f, 10.5291f, -10.56384f)).Dur(2f).OnEnd(delegate {
				PlayerController.GetInstance().isPlaying = true;
			});
			PlayerController.GetHud().ShowDialog("Level1_title5","Level1_m5",true,4);
	}
}
