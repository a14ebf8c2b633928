/*
 * Switches from the main menu to the 3D campaign view on release. It enables the second camera and
 * the blur, moves the main camera to its end marker and stops the camera's animation.
 */
using UnityEngine;

public class CampaignButton : MonoBehaviour {

	public Camera secondCamera;
	public GameObject backButton;
	public GameObject menuRoot;
	public GameObject subMenu;
	public GameObject menu3d;
	public GameObject bottomMenu;
	public GameObject socialMenu;
	public GameObject arrows;

	private static EmptyFinishAction cl;

	void OnPress (bool isDown) {
	
		if(isDown) return;

		secondCamera.enabled = true;
		Camera.main.GetComponent<BlurEffect> ().enabled = true;
		var twPositionMarker = Camera.main.GetComponent<TWPositionMarker> ();
		TW.Move (Camera.main.gameObject, twPositionMarker.end);

		Camera.main.animation.Stop();

		// Shows the back button, slides the main menus out and slides the arrows and 3D menu in;
		// BackButton reverses these steps.
		backButton.SetActiveRecursively(true);
		TW.MoveMarkerInverseNoActivate(menuRoot,true);
		TW.MoveMarkerInverseNoActivate(subMenu,true);
		TW.MoveMarkerInverseNoActivate(bottomMenu,true);
		TW.MoveMarkerInverseNoActivate(socialMenu,true);

		TW.MoveMarkerNoActivate(arrows,true);

		TW.MoveMarkerNoActivate (menu3d,false).OnEnd(()=>{

		});


	}
}
