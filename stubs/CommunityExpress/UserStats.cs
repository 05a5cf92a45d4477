// Stand-in for CommunityExpress.UserStats: the user's stats by name.
using System.Collections.Generic;

namespace CommunityExpress
{
    public class UserStats
    {
        public Dictionary<string, int> Stats { get; set; } = new Dictionary<string, int>();

        public int GetInt(string name)
        {
            int value;
            return Stats.TryGetValue(name, out value) ? value : 0;
        }

        public void SetInt(string name, int value)
        {
            Stats[name] = value;
            CommunityExpress.Instance.Save();
        }

        /// <summary>Clears every stat and, if asked, every achievement.</summary>
        public void ResetAllStats(bool achievementsToo)
        {
            Stats.Clear();
            if (achievementsToo) CommunityExpress.Instance.UserAchievements.Unlocked.Clear();
            CommunityExpress.Instance.Save();
        }
    }
}
