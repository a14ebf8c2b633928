using UnityEngine;

/// <summary>
/// The game's tween helper. Each call returns the object's tween of that kind (moving, turning or
/// value), replacing a running one. In the marker calls fromMarker true makes the object jump to
/// the opposite marker first, so the whole slide plays; false slides from where it is.
/// </summary>
public static class TW
{
	public static TWTween Move(GameObject target, Vector3 to)
	{
		return TWTween.For(target, TWTween.Kind.Move).Vectors(target.transform.localPosition, to);
	}

	/// <summary>
	/// Turns to the given local angles, the short way round.
	/// </summary>
	public static TWTween Rotate(GameObject target, Vector3 angles)
	{
		Vector3 from = target.transform.localEulerAngles;
		Vector3 d = angles - from;
		return TWTween.For(target, TWTween.Kind.Rotate).Vectors(from, from + new Vector3(Short(d.x), Short(d.y), Short(d.z)));
	}

	public static TWTween RotateAdd(GameObject target, Vector3 angles)
	{
		Vector3 from = target.transform.localEulerAngles;
		return TWTween.For(target, TWTween.Kind.Rotate).Vectors(from, from + angles);
	}

	/// <summary>
	/// Activates the object and its children, then slides it to its end marker.
	/// </summary>
	public static TWTween MoveMarker(GameObject target, bool fromMarker = true)
	{
		target.SetActiveRecursively(true);
		return MoveMarkerNoActivate(target, fromMarker);
	}

	public static TWTween MoveMarkerNoActivate(GameObject target, bool fromMarker = true)
	{
		TWPositionMarker m = target.GetComponent<TWPositionMarker>();
		return Slide(target, m.start, m.end, fromMarker);
	}

	public static TWTween MoveMarkerInverseNoActivate(GameObject target, bool fromMarker = true)
	{
		TWPositionMarker m = target.GetComponent<TWPositionMarker>();
		return Slide(target, m.end, m.start, fromMarker);
	}

	public static TWTween ValueTo(GameObject target, float from, float to, ValueTween onValue)
	{
		return TWTween.For(target, TWTween.Kind.Value).Values(from, to, onValue);
	}

	static TWTween Slide(GameObject target, Vector3 from, Vector3 to, bool fromMarker)
	{
		if (fromMarker)
			target.transform.localPosition = from;
		return Move(target, to);
	}

	static float Short(float d)
	{
		d %= 360f;
		if (d > 180f) d -= 360f;
		else if (d < -180f) d += 360f;
		return d;
	}
}
