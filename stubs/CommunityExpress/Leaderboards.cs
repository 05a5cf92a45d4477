// Stand-in for CommunityExpress.Leaderboards: the leaderboards by name.
using System.Collections.Generic;

namespace CommunityExpress
{
    /// <summary>
    /// New boards are written at once to the local JSON file on this machine, not to Steam's
    /// servers.
    /// </summary>
    public class Leaderboards
    {
        public Dictionary<string, Leaderboard> Boards { get; set; } = new Dictionary<string, Leaderboard>();

        public Leaderboard FindOrCreateLeaderboard(string name)
        {
            Leaderboard board;
            if (!Boards.TryGetValue(name, out board))
            {
                board = new Leaderboard { Name = name };
                Boards[name] = board;
                CommunityExpress.Instance.Save();
            }
            return board;
        }
    }
}
