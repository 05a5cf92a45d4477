/// <summary>
/// Which users a leaderboard request reads: everyone, or the player's friends.
/// </summary>
public enum LeaderboardType
{
	eGlobal,
	eFriend
}
