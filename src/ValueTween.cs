using UnityEngine;

/// <summary>
/// Receives each value of a TW.ValueTo tween with the tweened object.
/// </summary>
public delegate void ValueTween(GameObject target, float value);
