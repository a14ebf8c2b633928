/*
 * Holds a level name set in the Inspector and has no behaviour of its own.
 */
using UnityEngine;

public class LevelSelect : MonoBehaviour
{


    public string level = string.Empty;
}
