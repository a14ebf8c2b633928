/*
 * On the BB10 player only, switches off mouse input on this object's UICamera at startup; on other
 * platforms, or when there is no UICamera, nothing changes.
 */
using UnityEngine;

public class BBFix : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        if(Application.platform == RuntimePlatform.BB10Player) {
            UICamera camera = GetComponent<UICamera>();
            if(camera != null) {
                camera.useMouse = false;
            }
        }
    }
    
    void Update ()
    {
    }
    
}
