/*
 * Chooses between two empty drawing methods by foundMatch, which Start resets to false.
 */
using UnityEngine;

public class LobbyMenu : MonoBehaviour
{


    public GUISkin skin;

    public GUISkin hdSkin;


    public bool foundMatch;


    void Start()
    {
        foundMatch = false;
    }

    void __OnGUI()
    {
        if (!foundMatch)
        {
            NotFoundMenu();
        }
        else
        {
            FoundMenu();
        }
    }

    private void FoundMenu()
    {

    }

    private void NotFoundMenu()
    {
    }
}
