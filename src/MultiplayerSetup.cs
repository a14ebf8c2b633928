/*
 * Prepares a multiplayer level and runs the start countdown once both the level and the match are
 * ready. LEVEL_LOADED sets started and GameLoaded sets received; whichever comes second starts
 * ShowIt, so their order does not matter. Pump applies base counts sent as a batch.
 */
using System;
using UnityEngine;
using System.Collections;

public class MultiplayerSetup : MonoBehaviour, EventListener
{
	bool started;
	bool received;
	// Use this for initialization
	void  Start ()
	{
		EventManager.RegisterListener(this);
		received = false;
		started = false;
		// On the non-player side of a started match, Player and Enemy bases swap tags and
		// EnterPoint layers (9 for Player, 10 for Enemy) and are recolored; each tagged base needs
		// an EnterPoint child, because the lookup result is used directly.
		if(!MultiplayerListener.isPlayer && MultiplayerListener.isMatchStarted) {
			GameObject[] playerBases = GameObject.FindGameObjectsWithTag("Player");
			GameObject[] enemyBases = GameObject.FindGameObjectsWithTag("Enemy");
			
			foreach(GameObject go in playerBases) {
				go.tag = "Enemy";
				go.transform.FindChild("EnterPoint").gameObject.layer = 10;
			    AttackableBase script = go.GetComponent<AttackableBase>();
			    if(script != null) {
			    	script.ProcessColors();	
			    }        
			}
			
			foreach(GameObject go in enemyBases) {
				go.tag = "Player";
				go.transform.FindChild("EnterPoint").gameObject.layer = 9;
			    AttackableBase script = go.GetComponent<AttackableBase>();
			    if(script != null) {
			    	script.ProcessColors();	
			    }        
			}  
		}
	}
	
	public void OnEvent (EventsEnum aEvent, params object[] data)
	{
		if(aEvent == EventsEnum.LEVEL_LOADED) {
			PlayerController.GetHud().ShowVersus();
			started = true;
			if(received) {
				StartCoroutine(ShowIt());
			}
		}
	}
	
	public void GameLoaded ()
	{
		received = true;
		if(started) {
			StartCoroutine(ShowIt());
		}
	}
	
	IEnumerator ShowIt()
	{
		// Three one-second ticks of the versus counter, then the HUD overlay is hidden and the
		// player is enabled and allowed to grow.
		int times = 3;
		for(int i = 0; i < times; i++) {
			yield return new WaitForSeconds(1);
			PlayerController.GetHud().DecVersusCount();
		}
		PlayerController.GetHud().HideVersus();
		PlayerController.ToggleEnable(true);
		PlayerController.GetInstance().canGrow = true;
        PlayerController.GetInstance().EnsureIsPLaying();	
        TipManager.GameStarted();
        
        if(Preferences.GetBool("VOICEENABLED", false)) {
        }

        
        // Only the player side starts HeartBeat, immediately and then every second.
        if(MultiplayerListener.isPlayer) {
            InvokeRepeating("HeartBeat", 0, 1);
        }		
	}
	
	private void HeartBeat()
	{
	}
	
	public void Pump (string data)
	{
		// Format is name,count entries separated by colons, e.g. "B1,20:B2,5" sets B1's Count to
		// 20 and B2's to 5; malformed or unknown entries are skipped and the rest still apply.
		string[] pumps = data.Split(new string[]{":"}, StringSplitOptions.RemoveEmptyEntries);
		
		foreach(string pump in pumps) {
			string[] basepump = pump.Split(new string[]{","}, StringSplitOptions.RemoveEmptyEntries);
			if(basepump.Length < 2) continue;
			Base b = BaseManager.GetBase(basepump[0]) as Base;
			float count;
			if(b == null || !float.TryParse(basepump[1], out count)) continue;
			b.Count = count;
		}
	}
}
