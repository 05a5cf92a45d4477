/// <summary>
/// A group of the carry-over shop, bought (unlocked) or not.
/// </summary>
public class CarryOverGroupAttribute : DbObjectBase<CarryOverGroupAttribute>
{
    public int id;
    public string name;
    public int price;
    public bool isUnlock;

    public void Change2Unlock(bool unlock)
    {
        isUnlock = unlock;
        UpdateRow("id", "isUnlock");
    }

    public static void Reset()
    {
        Execute("UPDATE CarryOverGroupAttribute SET isUnlock = 0");
    }
}
