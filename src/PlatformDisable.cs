using System;
using UnityEngine;

public class PlatformDisable : MonoBehaviour
{
    public Boolean EnableOnlyOnIOS = true;
    void Awake()
    {
        // Awake runs during scene load, so the object is hidden before the first frame.
        gameObject.SetActive(false);
    }

}
