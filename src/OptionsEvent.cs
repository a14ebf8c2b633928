/*
 * On release, opens the options panel and hides the main panel; the options OK and Cancel buttons
 * reverse this.
 */
using UnityEngine;

public class OptionsEvent : MonoBehaviour
{

    public GameObject optionsPanel;
    public GameObject mainPanel;
    // Use this for initialization
    void Start ()
    {
        
    }
    
    void OnPress (bool d)
    {       
        if(d) return;

        optionsPanel.SetActiveRecursively(true);
        mainPanel.SetActiveRecursively(false);
    }
}
