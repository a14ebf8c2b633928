/*
 * Closes the current layer of the campaign view on release. If a civilization panel is showing,
 * only that panel slides out. Otherwise the camera and menus go back to the start view and this
 * button hides itself.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {


	public GameObject menu3d;

	public GameObject greekPanel;
	public GameObject vikingPanel;
	public GameObject ottomansPanel;
	public GameObject normansPanel;
	public GameObject mainMenu;
	public GameObject playModes;

	public GameObject logo;
	
	public GameObject socialPanel;

	public GameObject arrows;


	void OnPress (bool isDown) {
	
		if(isDown) return;

		// Panels are checked in a fixed order and only the first active one is closed; each is
		// deactivated only after its 0.5 s slide ends.
		if(vikingPanel.active)
		{
			TW.MoveMarkerInverseNoActivate(vikingPanel).Dur(0.5f).OnEnd(() => vikingPanel.SetActiveRecursively(false));
			return;
		}

		if(greekPanel.active)
		{
			TW.MoveMarkerInverseNoActivate(greekPanel).Dur(0.5f).OnEnd(() => greekPanel.SetActiveRecursively(false));
			return;
		}

		if(ottomansPanel.active)
		{
			TW.MoveMarkerInverseNoActivate(ottomansPanel).Dur(0.5f).OnEnd(() => ottomansPanel.SetActiveRecursively(false));
			return;
		}

		if(normansPanel.active)
		{
			TW.MoveMarkerInverseNoActivate(normansPanel).Dur(0.5f).OnEnd(() => normansPanel.SetActiveRecursively(false));
			return;
		}

		// Undoes what CampaignButton set up: blur goes off, the camera returns to its start
		// marker, the 3D menu and arrows slide out, and the main, play-mode and social menus slide
		// back in.
		Camera.main.GetComponent<BlurEffect> ().enabled = false;
		var twPositionMarker = Camera.main.GetComponent<TWPositionMarker> ();
		TW.Move (Camera.main.gameObject, twPositionMarker.start);
		TW.MoveMarkerInverseNoActivate(menu3d,true);
		TW.MoveMarkerNoActivate(playModes,true);
		TW.MoveMarkerNoActivate(mainMenu,true);

		TW.MoveMarkerNoActivate(socialPanel,true);

		TW.MoveMarkerInverseNoActivate(arrows,true);

		logo.SetActiveRecursively(true);

		gameObject.SetActiveRecursively(false);



		greekPanel.SetActiveRecursively(false);
		vikingPanel.SetActiveRecursively(false);
		normansPanel.SetActiveRecursively(false);
		ottomansPanel.SetActiveRecursively(false);
	}
}
