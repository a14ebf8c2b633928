using System;

/// <summary>
/// A building's settings for one difficulty: attack power, troops grown and seconds between growths.
/// </summary>
[Serializable]
public class Difficulty
{
	public float attack = 1;
	public float growPerSecond = 1;
	public float growDelay = 1;
}
