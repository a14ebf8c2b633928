/*
 * Shows a level's objective dialogs in order and starts the game when they end. LEVEL_LOADED
 * begins the sequence, optionally after the new-unit screen. Each DIALOG_DISMISS carries the next
 * index and moves the sequence on, while DIALOG_SKIPPED jumps straight to the start. Starting
 * means either the versus countdown, which enables the enemy, or, without it, music plus
 * GAME_STARTED.
 */
using System.Collections;
using UnityEngine;

public class ObjectivesShower : MonoBehaviour, EventListener
{ 
    public ObjectiveItem[] objectives;
    public bool startWithNewUnit;
    public bool canSkip;
    public bool showVersus = true;
    public bool autoStart = true;
    
    void Start()
    {
        EventManager.RegisterListener(this);
    }
    
    /// <summary>
    /// Dialog ids sent to the HUD are index + 1: with three objectives, ShowIt(0) shows item 0 as
    /// id 1, its dismissal calls ShowIt(1), and after id 3 ShowIt(3) sends GAME_STARTED.
    /// </summary>
    public void ShowIt(int index) 
    {
        // With no objectives, only the versus countdown runs, and only when showVersus is set; no
        // GAME_STARTED is sent from here.
        if(index == 0 && objectives.Length == 0) {
            if(showVersus) {
                StartCoroutine(ShowVersus());
            }
            return;           
        }
        
        if(index == objectives.Length) {
            EventManager.Notify(EventsEnum.GAME_STARTED, null);
            return;
        }
        
        if(index < 0 || index >= objectives.Length) {
            return;
        }
        ObjectiveItem item = objectives[index];
        index ++;
        PlayerController.GetHud().ShowDialog(item.title, item.message, item.waitForClick, index, canSkip);
    }
    
    public void OnEvent (EventsEnum aEvent, params object[] data)
    {
        if(aEvent == EventsEnum.LEVEL_LOADED) {
            // With startWithNewUnit the first dialog waits for NEWUNIT_DISMISS; either way the
            // sequence begins only when autoStart is set.
            if(startWithNewUnit) {
                PlayerController.GetHud().ShowNewUnit();
            } else if(autoStart) {
                ShowIt(0);
            }
            return;
        }
        if(aEvent == EventsEnum.NEWUNIT_DISMISS) {
            if(startWithNewUnit) {
                if(autoStart) {
                    ShowIt(0);
                }
            }
            return;
        }
        if(aEvent == EventsEnum.DIALOG_SKIPPED) {
            if(showVersus) {
                StartCoroutine(ShowVersus());
            } else {
                PlayerController.GetHud().PlayMusic();
                EventManager.Notify(EventsEnum.GAME_STARTED, null);
                TipManager.GameStarted();
            }
        }
        if (aEvent == EventsEnum.DIALOG_DISMISS) {
            // data[0] is the next index, so the item just closed is at nextIndex - 1; only this
            // shower's own dialogs (1..objectives.Length) move it on.
            int nextIndex = (int)data[0];
            if(nextIndex < 1 || nextIndex > objectives.Length) {
                return;
            }
            int curr = nextIndex - 1;
            if(curr >= 0 && curr < objectives.Length) {
                ObjectiveItem item = objectives[curr];
                // An item flagged enableEnemyAfterShow starts the enemy partway through; the
                // remaining objectives still follow.
                if(item.enableEnemyAfterShow) {
                    if(showVersus) {
                        StartCoroutine(ShowVersus());
                    }else {
                        PlayerController.GetHud().PlayMusic();
                        EventManager.Notify(EventsEnum.GAME_STARTED, null);
                        TipManager.GameStarted();
                        // ShowIt at the end index would send GAME_STARTED a second time.
                        if(nextIndex == objectives.Length) {
                            return;
                        }
                    }
                }
            }
            ShowIt(nextIndex);
        }
    }
        
        
    
    
    /// <summary>
    /// Two one-second counter ticks and one more second pass before the overlay is hidden and the
    /// enemy is enabled.
    /// </summary>
    IEnumerator ShowVersus()
    {
		PlayerController.GetHud().ShowVersus();
		int times = 2;
		for(int i = 0; i < times; i++) {
			yield return new WaitForSeconds(1);
			PlayerController.GetHud().DecVersusCount();
		}
		yield return new WaitForSeconds(1);
		PlayerController.GetHud().HideVersus();
		EnemyController.ToggleEnable(true);
		TipManager.GameStarted();
    }
}
