/*
 * Declares a MonoBehaviour whose Start, OnGUI and Proceed methods have empty bodies.
 */
using UnityEngine;

public class ZoomHandler : MonoBehaviour
{
	float  or ;

	void Start ()
	{
	}

	void OnGUI ()
	{
	}

	void Proceed ()
	{

	}
}
