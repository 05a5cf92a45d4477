/// <summary>
/// Saves the user rows the game keeps in memory: rune stones and carry-overs.
/// </summary>
public class UserDatabase
{
    public static void StoreUserData()
    {
        if (GameData.userStarList != null)
        {
            foreach (UserStarsAttribute attr in GameData.userStarList)
            {
                attr.UpdateData();
            }
        }
        if (GameData.userCarryOverMap != null)
        {
            foreach (UserCarryOverAttribute attr in GameData.userCarryOverMap.Values)
            {
                attr.UpdateData();
            }
        }
    }
}
