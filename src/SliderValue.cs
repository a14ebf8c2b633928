/*
 * Each time the slider becomes active, loads its value from Preferences (musicVolume or fxVolume,
 * default 1), the keys OptionsOkButton saves.
 */
using UnityEngine;

public class SliderValue : MonoBehaviour
{
    public bool isMusic = true;
    
    void OnEnable ()
    {
        if(isMusic) 
            GetComponent<UISlider>().sliderValue = Preferences.GetFloat("musicVolume", 1f);
        else
            GetComponent<UISlider>().sliderValue = Preferences.GetFloat("fxVolume", 1f);          
    }
}
