/*
 * Resumes a paused game on release: restores the time scale, re-enables the player, removes the
 * blur, resumes music, and hides the menus and the ad banner.
 */
using System;
using UnityEngine;

public class ResumeEvent : MonoBehaviour
{

    private HUD hud;
    public GameObject main;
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
        
        // Adds this pause to the running total, so a 45-second pause grows hud.pausedTime by 45 s;
        // startPauseTime must have been set when pausing.
        TimeSpan span = DateTime.Now - hud.startPauseTime; 
        hud.pausedTime = hud.pausedTime.Add(span);
        
        PlayerController.ToggleEnable(true);
        
        Camera.main.GetComponent<BlurEffect>().enabled = false;
        hud.PlayMusic();
        hud.HideInGameMenu();
        main.SetActive(false);
        AdMobPlugin.HideBannerView();
    }
}
