// Stand-in for CommunityExpress.LeaderboardEntry: a user's score on a board.
using System.Text.Json.Serialization;

namespace CommunityExpress
{
    public class LeaderboardEntry
    {
        public string UserName { get; set; }
        public int Score { get; set; }
        /// <summary>The details uploaded with the score (e.g. level reached, hero).</summary>
        public int[] ScoreDetails { get; set; } = new int[0];
        /// <summary>1 for the best score on the board.</summary>
        [JsonIgnore]
        public int GlobalRank { get; set; }
    }
}
