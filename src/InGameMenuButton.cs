/*
 * On release rather than press-down, opens the in-game menu through the player's HUD.
 */
using UnityEngine;

public class InGameMenuButton : MonoBehaviour
{
         
    void OnPress (bool isDown)
    {       
        if(isDown) return;
        
        PlayerController.GetHud().ShowInGameMenu();
    }
}
