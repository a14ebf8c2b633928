/*
 * Leaves a level for the main menu on release: shows loading, hides the in-game menu, cleans up
 * the player controller, swaps panel and logo for the curtain, and loads MainMenu asynchronously.
 */
using UnityEngine;

public class MainMenuEvent : MonoBehaviour
{

    private HUD hud;
    public GameObject curtain;
    public GameObject panel;
    public GameObject logo;
    // Use this for initialization
    void Start ()
    {
        hud = Camera.main.GetComponent<HUD>();
        // Stretches the curtain's Bg texture to the current screen size so it fills the screen
        // once activated.
        if(curtain != null) {
            GUITexture texture = curtain.transform.FindChild("Bg").GetComponent<GUITexture>();
            Rect inset = texture.pixelInset;
            inset.width = Screen.width;
            inset.height = Screen.height;
            texture.pixelInset = inset;    
        }
    }
    
    void OnPress (bool d)
    {       
        if(d) return;

        if(hud != null) {
            hud.ShowLoading();
            hud.HideInGameMenu();
        }       
        // Time.timeScale is global and outlives scene loads, so it is reset before leaving.
        Time.timeScale = 1.0f;        
        PlayerController.CleanUp();
        PlayerController.Restarting();
        
        if(curtain != null) {
            curtain.SetActiveRecursively(true);
            panel.SetActiveRecursively(false);
            logo.SetActiveRecursively(false);
        }
        Application.LoadLevelAsync("MainMenu");
    }
}
