// Stand-in for CommunityExpress.UserAchievements: the names of the achievements the user has.
using System.Collections.Generic;

namespace CommunityExpress
{
    public class UserAchievements
    {
        public List<string> Unlocked { get; set; } = new List<string>();

        /// <summary>Returns true if the achievement is new.</summary>
        public bool UnlockAchievement(string name)
        {
            if (IsAchieved(name)) return false;
            Unlocked.Add(name);
            CommunityExpress.Instance.Save();
            return true;
        }

        public bool IsAchieved(string name)
        {
            return Unlocked.Contains(name);
        }
    }
}
