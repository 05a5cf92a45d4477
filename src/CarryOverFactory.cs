/// <summary>
/// Makes sure the user has a carry-over row of every kind (value 0 until bought).
/// </summary>
public class CarryOverFactory
{
    public static void InitCarryOver()
    {
        if (GameData.userCarryOverMap == null)
        {
            GameData.userCarryOverMap = UserCarryOverAttribute.GetUserCarryOverMap();
        }
        foreach (CarryOverType type in System.Enum.GetValues(typeof(CarryOverType)))
        {
            if (type != CarryOverType.eUnknow && !GameData.userCarryOverMap.ContainsKey(type))
            {
                UserCarryOverAttribute attr = new UserCarryOverAttribute();
                attr.userId = GameData.userId;
                attr.type = type;
                attr.UpdateData();
                GameData.userCarryOverMap[type] = attr;
            }
        }
    }
}
