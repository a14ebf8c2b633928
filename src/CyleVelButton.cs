/*
 * On release, opens the developer's website in the system browser.
 */
using UnityEngine;

public class CyleVelButton : MonoBehaviour {
	
	void OnPress (bool isDown) {
	
		if(isDown) return;
		Application.OpenURL("http://www.cylevel.net");

	}
}
