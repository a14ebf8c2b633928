/*
 * Shows one skirmish entry. On start it fills its own time and score labels from saved
 * preferences. On release it copies its civilizations, icons, description and mode into the shared
 * detail widgets and points the go button at its level.
 */
using System;
using UnityEngine;

public class GenericSelector : MonoBehaviour
{


    public string levelName;
    public string civ1Name;
    public string civ2Name;
    public string civ1IconName;
    public string civ2IconName;
    public string gameMode;
    public string gameDescription;

    public UILabel civ1Label;
    public UILabel civ2Label;

    public UISlicedSprite civ1Sprite;
    public UISlicedSprite civ2Sprite;
    public UILabel descLabel;
    public UILabel gameLabel;

    public GoSkirmishButton go;

    private UILabel timeLabel;
    private UILabel scoreLabel;

    private bool canLoad = true;

    public void Start()
    {
        // Expects children named TimeLabel and Score; if either is missing, FindChild returns null
        // and Start throws.
        timeLabel = transform.FindChild("TimeLabel").GetComponent<UILabel>();
        scoreLabel = transform.FindChild("Score").GetComponent<UILabel>();
        ReadTimeScore(levelName, timeLabel, scoreLabel);
    }

    void OnPress(bool isDown)
    {
        if (isDown) return;

        civ1Label.text = Localization.instance.Get(civ1Name);
        civ2Label.text = Localization.instance.Get(civ2Name);

        civ1Sprite.spriteName = civ1IconName;
        civ2Sprite.spriteName = civ2IconName;

        descLabel.text = Localization.instance.Get(gameDescription);
        gameLabel.text = Localization.instance.Get(gameMode);


        go.gameObject.SetActiveRecursively(true);
        go.loadLevel = levelName;

    }

    void ReadTimeScore(string level, UILabel timeLabel, UILabel score)
    {

        // The best time is stored as ticks under the level name plus _best. For example, 900000000
        // ticks is 90 s, which shows as 01:30; whole hours are not shown.
        long t = Preferences.GetLong(level + "_best", 0);
        TimeSpan span = new TimeSpan(t);
        timeLabel.text = Localization.instance.Get("Time") + " " + span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00");

        long s = Preferences.GetLong(level + "_score", 0);

        // Scores 0 to 3 show that many smileys out of three; any other value leaves the label
        // unchanged.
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
}
