using UnityEngine;

public class GoSkirmishButton : MonoBehaviour
{


    public string loadLevel = string.Empty;

    void OnPress(bool isDown)
    {

        // Acts only on release: leaves the menu as LevelSelector does and loads the chosen level.
        if (isDown) return;

        PlayerController.CleanUp();
        CoverScripts.DeleteMusic();
        Application.LoadLevelAsync(loadLevel);
    }
}
