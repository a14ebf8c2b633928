using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Watches the units sent at a building and hands each one that reaches the entry point to its
/// HitAndGo; the path line goes when none is left.
/// </summary>
public class SpawnAngel
{
	List<Transform> units;
	Foundation target;
	VectorLine line;
	float stoppingDistance;

	public SpawnAngel (List<Transform> units, Foundation target, VectorLine line, float stoppingDistance)
	{
		this.units = new List<Transform> (units);
		this.target = target;
		this.line = line;
		this.stoppingDistance = stoppingDistance;
		target.StartCoroutine (WatchOver ());
	}

	IEnumerator WatchOver ()
	{
		AttackableBase ab = target as AttackableBase;
		while (units.Count > 0) {
			Vector3 entry = target.GetEnterPoint ().position;
			for (int i = units.Count - 1; i >= 0; i--) {
				Transform u = units [i];
				// Units destroyed on the way (towers) are dropped.
				if (u == null) {
					units.RemoveAt (i);
					continue;
				}
				Vector3 d = u.position - entry;
				d.y = 0;
				if (d.magnitude <= stoppingDistance) {
					units.RemoveAt (i);
					HitAndGo h = u.GetComponent<HitAndGo> ();
					if (h != null && ab != null)
						h.Process (ab);
				}
			}
			yield return 0;
		}
		if (line != null)
			Vector.DestroyLine (ref line);
	}
}
