/*
 * On release, opens a Facebook page in the system browser.
 */
using UnityEngine;

public class FaceBookLikeButton : MonoBehaviour {

	void OnPress (bool isDown) {
	
		if(isDown) return;
		Application.OpenURL("http://www.facebook.com/cylevelgames");

	}
}
