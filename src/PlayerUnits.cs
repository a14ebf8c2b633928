using UnityEngine;

/// <summary>
/// The unit a building sends ("Tank" and "Hero" for the special ones) and its sounds.
/// </summary>
[System.Serializable]
public class PlayerUnits
{
	public string name;
	public GameObject unitPrefab;
	public AudioClip reinforceSound;
	public AudioClip attackSound;
}
