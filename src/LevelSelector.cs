/*
 * Represents one campaign level button. Check is called through ItemEnabled and shows the saved
 * best time and score if the level is unlocked, or a lock if not. A release then loads the level
 * unless it is locked or the press ended a drag.
 */
using System;
using UnityEngine;

public class LevelSelector : MonoBehaviour
{


    public int levelNumber;
    public DisableList disabler;
    private UILabel timeLabel;
    private UILabel scoreLabel;
    private GameObject locked;

    /// <summary>
    /// When not -1, this build index is used for levels other than 1 and 11; -1 means the level is
    /// loaded by the name Level plus levelNumber.
    /// </summary>
    public int levelId = -1;
    private bool canLoad = true;

    public void Check()
    {
        timeLabel = transform.FindChild("TimeLabel").GetComponent<UILabel>();
        scoreLabel = transform.FindChild("Score").GetComponent<UILabel>();
        locked = transform.FindChild("Lock").gameObject;

        // The lock is cleared first, so a selector that was locked on an earlier Check shows as
        // unlocked once progress reaches it.
        locked.SetActive(false);


        long lastLevel = Preferences.GetLastLevel();

        // Level 1 is never locked. For example, with lastLevel 4, levels 2 to 4 show their records
        // and level 5 onward is locked.
        if (levelNumber > 1)
        {
            if (levelNumber <= lastLevel)
            {
                ReadTimeScore(levelNumber, timeLabel, scoreLabel);
            }
            else
            {
                locked.SetActive(true);
                timeLabel.text = Localization.instance.Get("Locked");
                scoreLabel.text = ":(:(:(";
            }
        }
        else
        {
            ReadTimeScore(1, timeLabel, scoreLabel);
        }
    }
    
    void ReadTimeScore(int level,UILabel timeLabel,UILabel score)
    {

        // Keys take the form Level<n>_best and Level<n>_score, for example Level3_best.
        long t = Preferences.GetLong("Level" + level + "_best", 0);
        TimeSpan span = new TimeSpan(t);
        timeLabel.text = Localization.instance.Get("Time") + " " + span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00");

        long s = Preferences.GetLong("Level" + level + "_score", 0);

        switch (s)
        {
            case 0:
                score.text = ":(:(:(";
                break;
            case 1:
                score.text = ":):(:(";
                break;
            case 2:
                score.text = ":):):(";
                break;
            case 3:
                score.text = ":):):)";
                break;
        }
    }

    void OnDrag()
    {
        canLoad = false;
    }

    void OnPress(bool isDown)
    {
        if (isDown) return;
        
        // Needs Check to have run first, because locked is only assigned there.
        if (locked.active) return;
        
        // A drag sets canLoad to false, so the release that ends the drag is swallowed and the
        // flag is reset for the next press.
        if (!canLoad)
        {
            canLoad = true;
            return;
        }

        PlayerController.CleanUp();
        
        CoverScripts.DeleteMusic();
        AdMobPlugin.HideBannerView();
        disabler.DisableAll();

        PlayerController.CleanUp();

        // Levels 1 and 11 open an intro scene instead of the level itself.
        if (levelNumber == 1)
        {
            Application.LoadLevelAsync("intro");
        }
        else if (levelNumber == 11)
        {
            Application.LoadLevelAsync("intro2");
        }
        else if (levelId != -1)
        {
            Application.LoadLevelAsync(levelId);
        }
        else
        {
            Application.LoadLevelAsync("Level" + levelNumber);
        }

    }
}
