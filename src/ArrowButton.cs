/*
 * Turns the 3D menu by a fixed yaw step for each click and hides any open panels first.
 */
using UnityEngine;

public class ArrowButton : MonoBehaviour
{
    public GameObject menu3d;
    public float anglesTo = -12;

    private bool ready = true;

    void Start()
    {
    }

    void OnClick()
    {

        if (!ready) return;

        Vector3 v = menu3d.transform.localRotation.eulerAngles;

        // Refuses a step past either end: a negative step when y is at most 1, and a positive step
        // when y is at least 105.
        if (v.y <= 1 && anglesTo < 0)
        {
            return;
        }

        if (v.y >= 105 && anglesTo > 0)
        {
            return;
        }
        // ready stays false until the 0.5 s turn ends, so clicks made during a turn are dropped.
        ready = false;
        PanelMaster.HidePanels();
        TW.RotateAdd(menu3d, new Vector3(0, anglesTo, 0)).Dur(0.5f).OnEnd(() => ready = true);


    }
}
