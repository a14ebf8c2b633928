/*
 * Draws an immediate-mode options window on every GUI pass: an antialias toggle and sliders for
 * scroll speed, music and effects, each from 0 to 1. The values live in this component's fields.
 * Accept and Cancel both disable the component and turn the HUD back on.
 */
using UnityEngine;

public class OptionsMenu : MonoBehaviour
{
    public GUISkin skin;

    /// <summary>
    /// Control state kept between GUI passes; the sliders start at 1 and useAA starts off.
    /// </summary>
    private bool useAA;
    private bool useLow;
    private bool useMed;
    private bool useHd;
    private float sound = 1f;
    private float fx = 1f;
    private float scrollSpeed = 1f;
    // Use this for initialization
    void Start ()
    {
    }
    
    // Update is called once per frame
    void Update ()
    {
    }
    
    void OnGUI()
    {
        GUI.skin = skin;
        
        // Half the screen width: at 1280 pixels, 1280 / 3 * 1.5 = 640.
        float buttonWidth = Screen.width/3f * 1.5f;
        float panelWidth = 550f;
        float panelHeight = 600f;
        
        // Centers the 550×600 box; Screen.width / 2 is integer division, so 1280×800 gives left
        // 365 and top 100.
        float left = Screen.width/2 - panelWidth/2;
        float top = Screen.height/2 - panelHeight/2;
        
        GUI.Box(new Rect(left,top, panelWidth, panelHeight), string.Empty);
        // ytop moves down the panel after each row, so rows are spaced by changing these
        // increments.
        float ytop = top;
        GUI.Box(new Rect(left, ytop, panelWidth, 100), string.Empty);
        GUI.Label(new Rect(left+20, ytop, 280, 35), "Graphic Quality");
        ytop += 40;
        useAA = GUI.Toggle(new Rect(left+120, ytop, 160, 60), useAA, "Use Antialias");
        
        ytop += 150;
        GUI.Label(new Rect(left+20, ytop, 280, 35), "Scroll Speed");
        scrollSpeed = GUI.HorizontalSlider(new Rect(left+140, ytop+20, 340, 55), scrollSpeed, 0f, 1f);
        ytop += 90;
        GUI.Label(new Rect(left+20, ytop, 280, 35), "Music");
        sound = GUI.HorizontalSlider(new Rect(left+140, ytop+20, 340, 55), sound, 0f, 1f);
        ytop += 90;
        GUI.Label(new Rect(left+20, ytop, 280, 35), "Effects");
        fx = GUI.HorizontalSlider(new Rect(left+140, ytop+20, 340, 55), fx, 0f, 1f);
        
        ytop += 150;
        if(GUI.Button(new Rect(left+panelWidth/2 - 200, ytop, buttonWidth, 70), "Accept")) {
            enabled = false;
            PlayerController.GetHud().enabled = true;
        }
        
        if(GUI.Button(new Rect(left+panelWidth/2 + 50, ytop, buttonWidth, 70), "Cancel")) {
            enabled = false;
            PlayerController.GetHud().enabled = true;
        }
        
        
    }
}
