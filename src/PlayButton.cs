/*
 * On release, slides the submenu and play-mode buttons onto their markers over 0.5 s; BackSubMenu
 * reverses this.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour {
	
	public GameObject subMenu;
	public GameObject playModes;
	
	void OnPress (bool isDown) {
		
		if(isDown) return;
		
		TW.MoveMarkerNoActivate(subMenu,true).Dur(0.5f);
		TW.MoveMarkerNoActivate(playModes,true).Dur(0.5f);
	}
}
