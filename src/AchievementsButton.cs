using UnityEngine;

public class AchievementsButton : MonoBehaviour {

	void OnPress (bool isDown) {
	
		// Acts only on release; the release branch is empty.
		if(isDown) return;
		

	}
}
