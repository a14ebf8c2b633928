/*
 * Sets one legacy animation clip's playback speed at startup, then disables itself.
 */
using UnityEngine;

public class SlowAnimation : MonoBehaviour
{
    public string animationName;
    public float speed = 1f;

    void Start()
    {
        animation[animationName].speed = speed;
        // The speed stays set on the clip after this component disables itself.
        enabled = false;
    }
}
