/*
 * Closes the options panel on release without writing any settings. It then brings back mainPanel
 * or, when none is set, moves mainPage and bottomPanel with TW.MoveMarkerNoActivate for 0.5 each.
 */
using UnityEngine;

public class OptionsCancelButton : MonoBehaviour
{
    public GameObject optionsPanel;
    public GameObject mainPanel;
    public GameObject mainPage, bottomPanel;
    
    void OnPress (bool d)
    {       
        if(d) return;
        
        optionsPanel.SetActiveRecursively(false);
        
        if(mainPanel != null) {
            mainPanel.SetActiveRecursively(true);    
        }else {
            TW.MoveMarkerNoActivate(mainPage, true).Dur (0.5f);
            TW.MoveMarkerNoActivate(bottomPanel, true).Dur (0.5f);                
        }
    }
}
