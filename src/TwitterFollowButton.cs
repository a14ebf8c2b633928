/*
 * On release, opens a Twitter page in the system browser.
 */
using UnityEngine;

public class TwitterFollowButton : MonoBehaviour {

	void OnPress (bool isDown) {
	
		if(isDown) return;
		Application.OpenURL("http://www.twitter.com/cylevelgames");

	}
}
