/*
 * Receives NGUI presses that hit no widget and, on release, lets all four campaign selectors
 * raycast for their own collider.
 */
using UnityEngine;

public class FallTouch : MonoBehaviour
{


    public CampaignSelecter c1;
    public CampaignSelecter c2;
    public CampaignSelecter c3;
    public CampaignSelecter c4;

    void Start()
    {
        UICamera.fallThrough = gameObject;
    }


    public void OnPress(bool isDown)
    {
        if (isDown) return;
		c1.DoUpdate();
        c2.DoUpdate();
        c3.DoUpdate();
        c4.DoUpdate();
        
    }
}
