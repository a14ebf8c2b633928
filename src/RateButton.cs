/*
 * On release on iPhone, opens the App Store review page and picks the link form by major iOS
 * version; other platforms do nothing.
 */
using UnityEngine;

public class RateButton : MonoBehaviour {

	void OnPress (bool isDown) {
	
		if(isDown) return;
		float osVersion = -1;
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			// For example, iPhone OS 6.1 becomes 6.1, and its major version 6 picks the older
			// link; a failed parse leaves 0, which also picks the older link.
			string os = SystemInfo.operatingSystem.Replace("iPhone OS ", string.Empty);
			
			float.TryParse(os.Split('.')[0],out osVersion);
			Debug.Log(osVersion);
			if(osVersion >= 7){
				Application.OpenURL("itms-apps://itunes.apple.com/app/idAPP_STORE_ID"); 
			}else{
				Application.OpenURL("itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=APP_STORE_ID"); 
			}
			
		}
		
	}
}
