// Stand-in for CommunityExpress's leaderboard data request: which users' entries a request reads.
namespace CommunityExpress
{
    public enum LeaderboardScope
    {
        Global,
        Friends
    }
}
