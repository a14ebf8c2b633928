/*
 * On release, saves the music and effects slider values to Preferences and applies the music
 * volume at once to the HUD music, CoverScripts and the optional musicAlone source. Then it closes
 * options the same way the Cancel button does.
 */
using UnityEngine;

public class OptionsOkButton : MonoBehaviour
{
    public GameObject optionsPanel;
    public GameObject mainPanel;
    public GameObject mainPage, bottomPanel;
    
    public AudioSource musicAlone;
    
    public UISlider music;
    public UISlider fx;
    
    private HUD hud;
    
    void Start ()
    {
        hud = Camera.main.GetComponent<HUD>();
    }
    
    void OnPress (bool d)
    {       
        if(d) return;
        
        Preferences.SetFloat("musicVolume", music.sliderValue);
        // The effects volume is only stored; code such as Magic reads fxVolume each time it plays
        // a sound.
        Preferences.SetFloat("fxVolume", fx.sliderValue);
        
        if (hud != null) {
            hud.musicObj.audio.volume = music.sliderValue;
        }
        CoverScripts.MusicVolume(music.sliderValue);
        if(musicAlone != null) {
            musicAlone.volume = music.sliderValue;
        }
            
        
        optionsPanel.SetActiveRecursively(false);
        
        if(mainPanel != null) {
            mainPanel.SetActiveRecursively(true);    
        }else {
            TW.MoveMarkerNoActivate(mainPage, true).Dur (0.5f);
            TW.MoveMarkerNoActivate(bottomPanel, true).Dur (0.5f);                
        }
    }
}
