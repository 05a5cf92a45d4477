/// <summary>
/// The career a user plays (a new user starts with the column default).
/// </summary>
public class UserActiveHeroAttribute : DbObjectBase<UserActiveHeroAttribute>
{
    public string userId;
    public int heroId;

    public static int GetUserActiveHeroId(string userId)
    {
        return GetOrCreate("userId", userId).heroId;
    }

    public static void UpdateUserActiveHero(string userId, int heroId)
    {
        UserActiveHeroAttribute attr = GetOrCreate("userId", userId);
        attr.heroId = heroId;
        attr.UpdateRow("userId", "heroId");
    }
}
