/*
 * Opening story of the Viking campaign. Game start shows dialog 0, and dismissals chain 0 to 1 to
 * 2 to 3. Step 2 reveals the wizard, spawns an effect and pans the camera; step 3 shows the timer
 * and, after a spell, spawns one wave. A capture before the real game pans back, hides the wizard
 * and shows dialog 5, leading to 6. Step 6 arms the towers, enables enemies, resumes play and
 * raises GAME_STARTED again.
 */
using UnityEngine;
using System.Collections;

public class Vikings_Level1 : MonoBehaviour,EventListener
{
	public GameObject wizard;
	public GameObject spawnPrefab;
	public Tower towerA;
	public Tower towerB;
	public TimerToHide timer;
	
	HUD hud;
	/// <summary>
	/// Set only when dialog 6 is dismissed; until then, every GAME_STARTED shows the story and
	/// every capture shows dialog 5.
	/// </summary>
	bool firstCaptured;
	
	void Start ()
	{
		EventManager.RegisterListener (this);
		// Cached once; every dialog step below uses it.
		hud = PlayerController.GetHud();
	}
	#region EventListener implementation
	public void OnEvent (EventsEnum theEvent, params object[] datos)
	{
		if (theEvent == EventsEnum.DIALOG_DISMISS) {
				int choice = (int)datos [0];
				switch (choice) {
					case 0://Whole story 1.1
						hud.ShowDialog("Level11_title2","Level11_m2",true,1);
						break;
					case 1:
						hud.ShowDialog("Level11_title3","Level11_m3",true,2);
						break;
					case 2:
						// Reveals the wizard and creates the spawn effect at its position while
						// the camera moves over three seconds.
						wizard.SetActiveRecursively(true);
						Instantiate(spawnPrefab,wizard.transform.position,Quaternion.identity);
						iTween.MoveTo(Camera.main.gameObject,new Vector3(28.22533f, 9.157074f, -7.805175f),3);
						hud.ShowDialog("Level11_title4","Level11_m4",true,3);
						break;
					case 3://Spawner 1.5
						timer.gameObject.SetActiveRecursively(true);
						timer.Reset();
						StartCoroutine(WaitForIt());
						break;
					case 5:
						hud.ShowDialog("Level11_title6","Level11_m6",true,6);
						break;
					case 6://Start game
						firstCaptured = true;
						towerA.canAttack = true;
						towerB.canAttack = true;
						EnemyController.ToggleEnable(true);//Default,enemies don't attack at first
						PlayerController.GetInstance().isPlaying = true;
						// This event also reaches the GAME_STARTED branch below, which firstCaptured
						// keeps from showing dialog 0 again.
						EventManager.Notify(EventsEnum.GAME_STARTED,new object[]{});
						hud.ShowTrophy("How i met your druid.","meet");
						break;
				}
			}
			// Runs both for the first GAME_STARTED and for the one raised by step 6, where
			// firstCaptured is already true.
			if (theEvent == EventsEnum.GAME_STARTED && firstCaptured == false) {
				hud.ShowDialog("Level11_title1","Level11_m1",true,0);
			}
			if (theEvent == EventsEnum.BASE_WIN && firstCaptured == false) {
				iTween.MoveTo(Camera.main.gameObject,new Vector3(11.12387f, 8.620855f, -8.655603f),3);
				wizard.SetActiveRecursively(false);
				hud.ShowDialog("Level11_title5","Level11_m5",true,5);
			}
	}
	#endregion
	IEnumerator WaitForIt ()
	{
		// Plays the spell animation, then after half a second enables this object's TDSpawner and
		// calls Spawn once.
		wizard.animation.Play("spell");
		yield return new WaitForSeconds(.5f);
		TDSpawner spawner = GetComponent<TDSpawner>();
		spawner.enabled = true;
		spawner.Spawn ();
	}
}
