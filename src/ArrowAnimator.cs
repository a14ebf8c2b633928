using UnityEngine;

/// <summary>
/// Spins the object around its own up axis continuously.
/// </summary>
public class ArrowAnimator : MonoBehaviour
{
    public float speed = 70;
    // Use this for initialization
    void Start ()
    {
    }

    // Update is called once per frame
    void Update ()
    {
        // Scaled by frame time, so speed is degrees per second regardless of frame rate.
        transform.Rotate (transform.up * speed * Time.deltaTime);
    }
}
