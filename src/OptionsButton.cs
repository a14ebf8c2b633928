/*
 * On release, slides the social, main and bottom menus out over 0.5 s and shows the options panel
 * once the main menu's slide ends.
 */
using UnityEngine;

public class OptionsButton : MonoBehaviour {

	public GameObject menu;
	public GameObject bottom;
	public GameObject optionsPanel;
	public GameObject socialPanel;

	void OnPress (bool isDown) {
	
		if(isDown) return;

		TW.MoveMarkerInverseNoActivate(socialPanel,true).Dur(0.5f);
		TW.MoveMarkerInverseNoActivate(menu,true).OnEnd(()=>{
			
			optionsPanel.SetActiveRecursively(true);
		
		}).Dur(0.5f);
		TW.MoveMarkerInverseNoActivate(bottom,true).Dur(0.5f);
	}
}
