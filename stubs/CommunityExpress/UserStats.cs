// Stand-in for CommunityExpress.UserStats: the user's stats by name.
using System.Collections.Generic;

namespace CommunityExpress
{
    public class UserStats
    {
        public Dictionary<string, int> Stats { get; set; } = new Dictionary<string, int>();

        /// <summary>Clears every stat and, if asked, every achievement.</summary>
        public void ResetAllStats(bool achievementsToo)
        {
            Stats.Clear();
            if (achievementsToo) CommunityExpress.Instance.UserAchievements.Unlocked.Clear();
            CommunityExpress.Instance.Save();
        }
    }
}
