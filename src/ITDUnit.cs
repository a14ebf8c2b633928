using UnityEngine;

/// <summary>
/// A unit of the tap defence: each tap on it takes power away, at 0 it dies (Vikings_level8).
/// </summary>
public class ITDUnit : MonoBehaviour
{
	public float power = 1;
}
