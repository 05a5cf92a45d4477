using System.Collections.Generic;

/// <summary>
/// A bonus the user keeps from run to run, by kind.
/// </summary>
public class UserCarryOverAttribute : DbObjectBase<UserCarryOverAttribute>
{
    public int id;
    public string userId;
    public CarryOverType type;
    public int value;

    /// <summary>
    /// Writes the row (made if missing; PlatformWork writes the old rows into a new file).
    /// </summary>
    public void UpdateData()
    {
        if (id == 0)
        {
            id = Insert(this, "userId", "type", "value");
        }
        else
        {
            Replace(this, "id", "userId", "type", "value");
        }
    }

    public static Dictionary<CarryOverType, UserCarryOverAttribute> GetUserCarryOverMap()
    {
        Dictionary<CarryOverType, UserCarryOverAttribute> map = new Dictionary<CarryOverType, UserCarryOverAttribute>();
        foreach (UserCarryOverAttribute attr in Select("userId = @p0", GameData.userId))
        {
            map[attr.type] = attr;
        }
        return map;
    }

    public static void Reset()
    {
        Execute("DELETE FROM UserCarryOverAttribute");
    }
}
