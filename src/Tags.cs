/// <summary>
/// PlayerPrefs keys of the best scores.
/// </summary>
public static class Tags
{
	public const string highestArcadeScore = "highestArcadeScore";
	public const string highestRelaxScore = "highestRelaxScore";
	public const string highestClassicScore = "highestClassicScore";
}
