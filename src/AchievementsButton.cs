using UnityEngine;

public class AchievementsButton : MonoBehaviour {

	void OnPress (bool isDown) {
	
		// Acts only on release: shows the achievements.
		if(isDown) return;
		Social.ShowAchievementsUI();

	}
}
