using UnityEngine;

/// <summary>
/// The two local positions an object slides between with TW's marker tweens: start (out) and end (in).
/// </summary>
public class TWPositionMarker : MonoBehaviour
{
	public Vector3 start;
	public Vector3 end;
}
