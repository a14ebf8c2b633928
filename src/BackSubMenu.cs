/*
 * On release, slides the submenu and play-mode buttons back off their markers, which reverses
 * PlayButton.
 */
using UnityEngine;

public class BackSubMenu : MonoBehaviour {


	public GameObject subMenu;
	public GameObject playModes;

	void OnPress (bool isDown) {
	
		if(isDown) return;
		TW.MoveMarkerInverseNoActivate(subMenu,true);
		TW.MoveMarkerInverseNoActivate(playModes,true);
	}
}
