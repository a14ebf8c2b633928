/*
 * Flips a mute flag on each call and shows the matching texture on this object's material.
 */
using UnityEngine;

public class ChatMute : MonoBehaviour
{
    private bool isMuted;
    public Texture muteTexture;
    public Texture unMuteTexture;
    
    public void ToggleMute()
    {
        isMuted = !isMuted;
        Texture t = null;
        if(isMuted)
        {
            t = muteTexture;
        }else{
            t = unMuteTexture;
        }
        renderer.material.SetTexture("_MainTex",t);
    }
}
