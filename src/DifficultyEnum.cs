/// <summary>
/// Game difficulty; the values are the ones stored in the "difficulty" preference.
/// </summary>
public enum DifficultyEnum
{
	CASUAL = -1,
	EASY = 0,
	MEDIUM = 1,
	HARD = 2
}
