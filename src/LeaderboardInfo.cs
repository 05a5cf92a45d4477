/// <summary>
/// One row of a leaderboard as the menu shows it.
/// </summary>
public class LeaderboardInfo
{
	public string nickName;
	public int rankIndex;
	public int reachedLevel;
	public int scores;
}
