/*
 * Resumes a paused game like the pause-menu resume (time scale, player input, blur, music, menus),
 * then asks TipManager to show the tips again.
 */
using UnityEngine;

public class ShowTipsEvent : MonoBehaviour
{

    private HUD hud;
    // Use this for initialization
    void Start ()
    {
        hud = Camera.main.GetComponent< HUD >();
    }
    
    void OnPress (bool d)
    {
        if(d) return;
                
        // resume the game.
        Time.timeScale = 1.0f;
        hud.ShowMenu();
        
        PlayerController.ToggleEnable(true);
        
        Camera.main.GetComponent<BlurEffect>().enabled = false;
        hud.PlayMusic();
        hud.HideInGameMenu();
        
        TipManager.ReShowTips();
    }
}
