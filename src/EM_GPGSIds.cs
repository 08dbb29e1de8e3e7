/// <summary>
/// Groups leaderboard identifier strings for the classic, relax and arcade modes as compile-time
/// constants.
/// </summary>
public static class EM_GPGSIds
{
    public const string leaderboard_classic_game = "YOUR_CLASSIC_LEADERBOARD_ID";
    public const string leaderboard_relax_mode = "YOUR_RELAX_LEADERBOARD_ID";
    public const string leaderboard_arcade_game = "YOUR_ARCADE_LEADERBOARD_ID";
}
