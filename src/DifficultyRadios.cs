/*
 * Binds one radio checkbox to the stored difficulty. When enabled, it is checked only if the saved
 * value equals its own, and a click saves its own value.
 */
using UnityEngine;

public class DifficultyRadios : MonoBehaviour
{


    public int difficulty;

    void OnEnable()
    {
        if (Preferences.GetLong("difficulty", 0) == difficulty)
        {
            GetComponent<UICheckbox>().isChecked = true;
        }
        else
        {
            GetComponent<UICheckbox>().isChecked = false;
        }
    }
    void OnClick()
    {
        Preferences.SetLong("difficulty", difficulty);
        PlayerPrefs.Save();
    }
}
