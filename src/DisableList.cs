/*
 * Deactivates every object in list, then activates every object in enable; LevelSelector calls
 * this before it loads a level.
 */
using UnityEngine;

public class DisableList : MonoBehaviour
{


    public GameObject[] list;

    public GameObject[] enable;

    public void DisableAll()
    {
        foreach (GameObject g in list)
        {
            g.SetActive(false);
        }

        foreach (GameObject g in enable)
        {
            g.SetActive(true);
        }
    }
}
