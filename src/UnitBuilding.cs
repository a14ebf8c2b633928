using UnityEngine;

/// <summary>
/// The level's unit lists for both sides and the path materials, reached statically.
/// </summary>
public class UnitBuilding : MonoBehaviour
{
	public PlayerUnits[] playerUnits;
	public PlayerUnits[] enemyUnits;
	public Material playerPathMaterial;
	public Material enemyPathMaterial;

	static UnitBuilding instance;

	void Awake ()
	{
		instance = this;
	}

	public static PlayerUnits GetUnitPrefab (bool isEnemy, string name)
	{
		foreach (PlayerUnits u in isEnemy ? instance.enemyUnits : instance.playerUnits) {
			if (u.name == name)
				return u;
		}
		return null;
	}

	public static Material GetPlayerPathMaterial ()
	{
		return instance.playerPathMaterial;
	}

	public static Material GetEnemyPathMaterial ()
	{
		return instance.enemyPathMaterial;
	}
}
