/// <summary>
/// A user's progress: the floor reached and the arena level (made with the column defaults when
/// missing).
/// </summary>
public class UserPlayInfoAttribute : DbObjectBase<UserPlayInfoAttribute>
{
    public string userId;
    public int curLvl;
    public int curArenaLvl;

    public static UserPlayInfoAttribute GetUserPlayInfoByUserId(string userId)
    {
        return GetOrCreate("userId", userId);
    }

    public static void UpdateCurrentLvl(string userId, int lvl)
    {
        UserPlayInfoAttribute attr = GetOrCreate("userId", userId);
        attr.curLvl = lvl;
        attr.UpdateRow("userId", "curLvl");
    }

    public static void UpdateCurrentArenaLvl(string userId, int lvl)
    {
        UserPlayInfoAttribute attr = GetOrCreate("userId", userId);
        attr.curArenaLvl = lvl;
        attr.UpdateRow("userId", "curArenaLvl");
    }
}
