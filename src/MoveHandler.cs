using UnityEngine;

/// <summary>
/// Moves the camera on the X/Z plane while keeping it inside the limit box, or -200..1300 when no
/// limit object is given.
/// </summary>
public class MoveHandler
{
    private float maxXPosition = 1300f;	// Represents the maximum x-axis the camera should be able to move to   
    private float maxZPosition = 1300f;	// Represents the maximum z-axis the camera should be able to move to    
    private float minXPosition = -200f;	// Represents the minimum x-axis the camera should be able to move to    
    private float minZPosition = -200f;	// Represents the minimum z-axis the camera should be able to move to    

    private Transform transform;
    public GameObject cameraLimit;
    
    public MoveHandler (Transform target, GameObject limit)
    {
        transform = target;
        cameraLimit = limit;
        UpdateLimit();
    }
    
    /// <summary>
    /// Takes the limit from the renderer bounds, so a limit object needs a renderer.
    /// </summary>
    public void UpdateLimit ()
    {
        if(cameraLimit != null) {
            Vector3 center = cameraLimit.renderer.bounds.center;
            Vector3 extents = cameraLimit.renderer.bounds.extents;
            minXPosition = center.x - extents.x;
            maxXPosition = center.x + extents.x;
            minZPosition = center.z - extents.z;
            maxZPosition = center.z + extents.z;
        }
    }
    
    /// <summary>
    /// Shrinks the step so the new position lands on the edge, e.g. at x=1250 with max 1300 a step
    /// of 100 becomes 50.
    /// </summary>
    public void Translate (float x, float z)
    {
        Vector3 pos = new Vector3 (x, 0, z);
        Vector3 oldPos = transform.position;
        
        if(pos.x + oldPos.x < minXPosition) {
            pos.x = minXPosition - oldPos.x;
        }
        else if(pos.x + oldPos.x > maxXPosition) {
            pos.x = maxXPosition - oldPos.x;
        }
        
        if(pos.z + oldPos.z < minZPosition) {
            pos.z = minZPosition - oldPos.z;
        } else if(pos.z + oldPos.z > maxZPosition) {
            pos.z = maxZPosition - oldPos.z;
        }
        
        transform.position = oldPos + pos;
    }

}
