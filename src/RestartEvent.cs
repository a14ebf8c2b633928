/*
 * Restart button. In multiplayer it returns to the lobby, with its label changed at Start;
 * otherwise it shows loading and reloads the current scene asynchronously. Both paths reset the
 * time scale first.
 */
using UnityEngine;

public class RestartEvent : MonoBehaviour
{
    HUD hud;
    // Use this for initialization
    void Start ()
    {
        hud = Camera.main.GetComponent< HUD >();
        if(PlayerController.GetInstance().isMultiplayer) {
            transform.FindChild("Label").GetComponent<UILabel>().text = "Go to Lobby";
        }
    }
    
    void OnPress (bool d)
    {
        if(d) return;
        if(PlayerController.GetInstance().isMultiplayer) {
            Time.timeScale = 1.0f;
            PlayerController.Restarting();
            // The lobby loads synchronously, and this path does not call the HUD's loading or menu
            // methods.
            Application.LoadLevel("MultiplayerLobby");    
        }else {
            Time.timeScale = 1.0f;
            PlayerController.Restarting();
            hud.ShowLoading();
            hud.HideInGameMenu();
            Application.LoadLevelAsync(Application.loadedLevelName);  
        }
    }
}
