/// <summary>
/// A user's coins. A missing row (new user, or after ResetUserProperty) is made with the
/// column defaults, so GetUserProperty never returns null.
/// </summary>
public class UserPropertyAttribute : DbObjectBase<UserPropertyAttribute>
{
    protected static readonly string[] COINS = { "goldCoins", "tokenCoins" };

    public string userId;
    public int goldCoins;
    public int tokenCoins;

    /// <summary>
    /// Saves the row; a null key is the user id and null fields are both coin counts.
    /// </summary>
    public void SaveData(string key, string[] fields)
    {
        UpdateRow(key ?? "userId", fields ?? COINS);
    }

    public void UpdateSelf()
    {
        SaveData(null, null);
    }

    public static UserPropertyAttribute GetUserProperty(string userId)
    {
        return GetOrCreate("userId", userId);
    }

    public static void ResetUserProperty()
    {
        Execute("DELETE FROM UserPropertyAttribute");
    }

    public static void UpdateUserProrperty(int tokenCoins, int goldCoins)
    {
        Execute("UPDATE UserPropertyAttribute SET tokenCoins = @p0, goldCoins = @p1 WHERE userId = @p2", tokenCoins, goldCoins, GameData.userId);
    }
}
