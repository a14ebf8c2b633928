/*
 * End-of-level button. After a win it loads the next level or, in multiplayer, the lobby; after a
 * loss it lowers the saved difficulty and reloads the current level. Start relabels it for
 * multiplayer.
 */
using UnityEngine;

public class PlayNextLevel : MonoBehaviour
{
    void Start ()
    {
        if (PlayerController.GetInstance().isMultiplayer) {
            transform.FindChild("Label").GetComponent<UILabel>().text = "Go to Lobby";
        }
    }

    void OnPress (bool d)
    {
        if(d) return;
        
        // On the win path, cleanup and the time-scale reset happen before any load starts.
        if(PlayerController.GetHud().gameWin) {
            PlayerController.CleanUp();
            Time.timeScale = 1.0f;
            PlayerController.GetHud().ShowLoading();
            PlayerController.Restarting();
            PlayerController.GetHud().HideInGameMenu();  
            
            if(!PlayerController.GetInstance().isMultiplayer) {
                string level = Application.loadedLevelName;
                // A non-empty forceNextLevel names the next scene directly; otherwise the name is
                // built from the current one.
                if(PlayerController.GetHud().forceNextLevel != string.Empty) {
                    level = PlayerController.GetHud().forceNextLevel;
                } else {
                    // Expects a five-character prefix followed by an integer, e.g. "Level7" gives
                    // "Level" + 8 = "Level8"; a shorter name or a non-numeric tail makes Substring
                    // or int.Parse throw.
                    string prefix = level.Substring(0, 5);
                    string numberStr = level.Substring(5, level.Length - 5);
                    int number = int.Parse(numberStr);
                    number = number + 1;
                    level = prefix + number;
                }
                Application.LoadLevelAsync(level);     
            } else {
                Application.LoadLevel("MultiplayerLobby");    
            }          
        }else {
            // Difficulty drops by one and is kept in -1..2; the default 0 becomes -1.
            long currentDiff = Preferences.GetLong("difficulty", 0);
            currentDiff --;
            if(currentDiff < (long)DifficultyEnum.CASUAL) currentDiff = (long)DifficultyEnum.CASUAL;
            if(currentDiff > (long)DifficultyEnum.HARD) currentDiff = (long)DifficultyEnum.HARD;
            Preferences.SetLong("difficulty", currentDiff);
            // The new difficulty is read back and applied before the level reloads.
            DifficultyManager.ReadDifficulty();
            DifficultyManager.UpdateDif();

            Time.timeScale = 1.0f;
            PlayerController.Restarting();
            PlayerController.GetHud().ShowLoading();
            PlayerController.GetHud().HideInGameMenu();            
            Application.LoadLevelAsync(Application.loadedLevelName);
        }        
    }
}
