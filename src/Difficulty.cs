/// <summary>
/// Four difficulty levels in rising order, EASY being 0 and IMPOSSIBLE 3.
/// </summary>
public enum Difficulty
{
	EASY,
	MEDIUM,
	HARD,
	IMPOSSIBLE
}
