/*
 * Holds the current difficulty and two display flags as shared static state; ReadDifficulty loads
 * the stored level, then calls UpdateDif to derive the flags from it.
 */
using UnityEngine;

public class DifficultyManager
{
	public static DifficultyEnum difficulty;
	public static bool ShowFlag = true;
	public static bool ShowPath = true;

	public static void ReadDifficulty()
	{
		long stored = Preferences.GetLong("difficulty", 0);
		// A stored value that matches no case leaves difficulty unchanged, but the flags are still
		// recomputed below.
		switch(stored)
		{
		case (long)DifficultyEnum.CASUAL:
			DifficultyManager.difficulty = DifficultyEnum.CASUAL;
			break;
		case (long)DifficultyEnum.EASY:
			DifficultyManager.difficulty = DifficultyEnum.EASY;
			break;
		case (long)DifficultyEnum.MEDIUM:
			DifficultyManager.difficulty = DifficultyEnum.MEDIUM;
			break;
		case (long)DifficultyEnum.HARD:
			DifficultyManager.difficulty = DifficultyEnum.HARD;
			break;
		}
		UpdateDif();
	}

	public static void UpdateDif()
	{
		// Easy and casual show both flag and path, medium shows only the flag, and hard shows
		// neither.
		switch(DifficultyManager.difficulty)
		{
		case DifficultyEnum.EASY:
		case DifficultyEnum.CASUAL:
			DifficultyManager.ShowFlag = true;
			DifficultyManager.ShowPath = true;
			break;
		case DifficultyEnum.MEDIUM:
			DifficultyManager.ShowFlag = true;
			DifficultyManager.ShowPath = false;
			break;
		case DifficultyEnum.HARD:
			DifficultyManager.ShowFlag = false;
			DifficultyManager.ShowPath = false;
			break;
		}
	}
}
