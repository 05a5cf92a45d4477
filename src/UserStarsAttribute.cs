/*
 * Reads and writes a user's rune stone counts, one row per grade and kind. GetByUserId loads a
 * user's rows into a list, and the static helpers then search or sum that list in memory.
 * GetAllStarNums, UpdateStarNumsEx and ResetStars go to the table directly. UpdateStarNumsEx
 * changes only the table, while ResetStars changes both the table and the loaded list.
 */
using System.Collections.Generic;

/// <summary>
/// The rune stones a user holds: one row per grade (mainType) and kind (subType).
/// </summary>
public class UserStarsAttribute : DbObjectBase<UserStarsAttribute>
{
    public int id;
    public string userId;
    public SceneStarType mainType;
    public SceneStarSubType subType;
    public int starNums;

    public void UpdateData()
    {
        // Writes only starNums, matched on id, so the row must already have its id.
        UpdateRow("id", "starNums");
    }

    public static List<UserStarsAttribute> GetByUserId(string userId)
    {
        return Select("userId = @p0", userId);
    }

    public static UserStarsAttribute GetStarAttrByType(List<UserStarsAttribute> list, SceneStarType mainType, SceneStarSubType subType)
    {
        // Returns the first row whose grade and kind both match, or null when none does.
        return list.Find(attr => attr.mainType == mainType && attr.subType == subType);
    }

    public static int GetStarNumsByMainType(List<UserStarsAttribute> list, SceneStarType mainType)
    {
        int sum = 0;
        foreach (UserStarsAttribute attr in list)
        {
            if (attr.mainType == mainType)
            {
                sum += attr.starNums;
            }
        }
        return sum;
    }

    public static int GetStarNumsBySubType(List<UserStarsAttribute> list, SceneStarType mainType, SceneStarSubType subType)
    {
        UserStarsAttribute attr = GetStarAttrByType(list, mainType, subType);
        // A missing row counts as zero stones.
        return attr == null ? 0 : attr.starNums;
    }

    /// <summary>
    /// All the current user's rune stones.
    /// </summary>
    public static int GetAllStarNums()
    {
        // SQLite's TOTAL gives 0.0 rather than NULL when the user has no rows, so the result is
        // then 0; Convert turns the float sum into an int.
        return System.Convert.ToInt32(DbManagerEx.GetInstance().Scalar("SELECT TOTAL(starNums) FROM UserStarsAttribute WHERE userId = @p0", GameData.userId));
    }

    public static void UpdateStarNumsEx(SceneStarType mainType, SceneStarSubType subType, int starNums)
    {
        // Only the table changes; rows already loaded into GameData.userStarList keep their old
        // count.
        Execute("UPDATE UserStarsAttribute SET starNums = @p0 WHERE userId = @p1 AND mainType = @p2 AND subType = @p3",
            starNums, GameData.userId, mainType, subType);
    }

    /// <summary>
    /// Sets every count to n, in the table and in the loaded list.
    /// </summary>
    public static void ResetStars(int n)
    {
        // There is no user filter, so every user's rows get n.
        Execute("UPDATE UserStarsAttribute SET starNums = @p0", n);
        if (GameData.userStarList != null)
        {
            foreach (UserStarsAttribute attr in GameData.userStarList)
            {
                attr.starNums = n;
            }
        }
    }
}
