using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Static registry of the moving units of both sides; it must be cleared with Restarting between
/// levels.
/// </summary>
public class SpawnManager
{
	static List<HitAndGo> enemies = new List<HitAndGo> ();
	static List<HitAndGo> players = new List<HitAndGo> ();

	public static void RegisterEnemy (HitAndGo unit)
	{
		enemies.Add (unit);
	}

	public static void RegisterPlayer (HitAndGo unit)
	{
		players.Add (unit);
	}

	public static void UnRegisterEnemy (HitAndGo unit)
	{
		enemies.Remove (unit);
	}

	public static void UnRegisterPlayer (HitAndGo unit)
	{
		players.Remove (unit);
	}

	public static HitAndGo GetEnemyNear (Vector3 position, float range)
	{
		return Nearest (enemies, position, range, null);
	}

	public static HitAndGo GetPlayerNear (Vector3 position, float range)
	{
		return Nearest (players, position, range, null);
	}

	/// <summary>
	/// The nearest unit of either side.
	/// </summary>
	public static HitAndGo GetSpawnNear (Vector3 position, float range)
	{
		HitAndGo e = GetEnemyNear (position, range);
		return Nearest (players, position, e == null ? range : Vector3.Distance (position, e.transform.position), e);
	}

	/// <summary>
	/// Whether a live enemy unit remains within range of the origin.
	/// </summary>
	public static bool EnemiesLeft (float range)
	{
		return GetEnemyNear (Vector3.zero, range) != null;
	}

	public static void Restarting ()
	{
		enemies.Clear ();
		players.Clear ();
	}

	// Destroyed units compare equal to null and are skipped.
	static HitAndGo Nearest (List<HitAndGo> units, Vector3 position, float range, HitAndGo best)
	{
		foreach (HitAndGo u in units) {
			if (u == null)
				continue;
			float d = Vector3.Distance (position, u.transform.position);
			if (d <= range) {
				range = d;
				best = u;
			}
		}
		return best;
	}
}
