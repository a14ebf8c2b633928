/*
 * Button component that references a checkbox and a label; OnPress filters out the press-down
 * event.
 */
using UnityEngine;

public class FindMatchButton : MonoBehaviour
{
    public UICheckbox ch;
    public UILabel label;
    
    void Start()
    {
    }

    void OnPress(bool d)
    {       
        if(d) return;
    }

}
