/*
 * Spins its object each frame at the set degrees per second around each axis, 90 around X by
 * default.
 */
using UnityEngine;

public class RotateThisC : MonoBehaviour {
	
	public  float rotationSpeedY = 0f;
	public  float rotationSpeedZ = 0f;
	public  float rotationSpeedX = 90F;
	
	void Update () {
		transform.Rotate( new Vector3( rotationSpeedX, rotationSpeedY, rotationSpeedZ ) * Time.deltaTime );
	}
}
