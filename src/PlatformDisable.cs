/*
 * Deactivates its game object in Awake unless running on iOS with EnableOnlyOnIOS set.
 */
using System;
using UnityEngine;

public class PlatformDisable : MonoBehaviour
{
    public Boolean EnableOnlyOnIOS = true;
    void Awake()
    {
        if (!EnableOnlyOnIOS || Application.platform != RuntimePlatform.IPhonePlayer)
            gameObject.SetActive(false);
    }

}
