using UnityEngine;

/// <summary>
/// The game's saved settings over PlayerPrefs; longs are kept as strings, which PlayerPrefs can hold.
/// </summary>
public static class Preferences
{
	const string LastLevelKey = "lastLevel";

	public static float GetFloat(string key, float defaultValue)
	{
		return PlayerPrefs.GetFloat(key, defaultValue);
	}

	public static void SetFloat(string key, float value)
	{
		PlayerPrefs.SetFloat(key, value);
	}

	public static long GetLong(string key, long defaultValue)
	{
		long value;
		return long.TryParse(PlayerPrefs.GetString(key, ""), out value) ? value : defaultValue;
	}

	public static void SetLong(string key, long value)
	{
		PlayerPrefs.SetString(key, value.ToString());
	}

	public static bool GetBool(string key, bool defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
	}

	/// <summary>
	/// Called with the scene just won, e.g. "Level5": level 6 is then reached. Never lowers the stored level.
	/// </summary>
	public static void SetLastLevel(string levelName)
	{
		int i = 0;
		while (i < levelName.Length && !char.IsDigit(levelName[i]))
			i++;
		int end = i;
		while (end < levelName.Length && char.IsDigit(levelName[end]))
			end++;
		if (end == i)
			return;
		long next = long.Parse(levelName.Substring(i, end - i)) + 1;
		if (next > GetLastLevel())
			SetLong(LastLevelKey, next);
	}

	/// <summary>
	/// The highest level reached, 1 when nothing is stored.
	/// </summary>
	public static long GetLastLevel()
	{
		return GetLong(LastLevelKey, 1);
	}
}
