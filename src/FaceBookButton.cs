using UnityEngine;

public class FaceBookButton : MonoBehaviour
{

    public string achievementMessage;
    
    void OnPress (bool d)
    {       
        if(d) return;
        
        string msg = "I just won a new achievement on Little Conquest (" + achievementMessage + ")!\n" + 
                "I'm on my way to the top!";
        msg += "\n(http://www.game.example)";
        
        FacebookABS.Init();
                
        if (!FacebookABS.IsSessionValid()) {
            SocialEvents se = PlayerController.GetInstance().gameObject.GetComponent<SocialEvents>();
            se.pendingMessage = msg;
            FacebookABS.Login();
        } else {
            #if !UNITY_WEBPLAYER
            FacebookABS.PostMessage(msg);
            #endif
        }
    }
}
