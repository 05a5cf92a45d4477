// Stand-in for CommunityExpress.Leaderboard: one board's scores, each user's best, ranked by score.
using System.Collections.Generic;
using System.Linq;

namespace CommunityExpress
{
    public class Leaderboard
    {
        public string Name { get; set; }
        public List<LeaderboardEntry> Entries { get; set; } = new List<LeaderboardEntry>();

        /// <summary>Keeps the score if it beats the user's best; returns whether it did.</summary>
        public bool UploadLeaderboardScore(int score, int[] scoreDetails)
        {
            LeaderboardEntry own = GetOwnEntry();
            if (own != null && own.Score >= score) return false;
            if (own == null)
            {
                own = new LeaderboardEntry { UserName = CommunityExpress.Instance.UserName };
                Entries.Add(own);
            }
            own.Score = score;
            own.ScoreDetails = scoreDetails;
            CommunityExpress.Instance.Save();
            return true;
        }

        /// <summary>The entries ranked rangeStart..rangeEnd (from 1) in the scope; a friends board holds the user's own entry.</summary>
        public List<LeaderboardEntry> RequestLeaderboardEntries(LeaderboardScope scope, int rangeStart, int rangeEnd)
        {
            return Ranked().Where(e => scope == LeaderboardScope.Global || e.UserName == CommunityExpress.Instance.UserName)
                .Skip(rangeStart - 1).Take(rangeEnd - rangeStart + 1).ToList();
        }

        /// <summary>The user's own entry with its rank, or null.</summary>
        public LeaderboardEntry GetOwnEntry()
        {
            return Ranked().FirstOrDefault(e => e.UserName == CommunityExpress.Instance.UserName);
        }

        List<LeaderboardEntry> Ranked()
        {
            List<LeaderboardEntry> ranked = Entries.OrderByDescending(e => e.Score).ToList();
            for (int i = 0; i < ranked.Count; i++)
            {
                ranked[i].GlobalRank = i + 1;
            }
            return ranked;
        }
    }
}
