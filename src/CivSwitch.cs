/*
 * Component carrying only a civilization number set in the inspector.
 */
using UnityEngine;

public class CivSwitch : MonoBehaviour
{
	public int civNumber;
}
