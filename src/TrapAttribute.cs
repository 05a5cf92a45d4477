using System.Collections.Generic;

/// <summary>
/// A trap's texts and how many of it a floor may hold.
/// </summary>
public class TrapAttribute : DbObjectBase<TrapAttribute>
{
    public TrapType type;
    public string name;
    public string detail;
    public int appearNums;

    public static Dictionary<TrapType, TrapAttribute> GetTrapMap()
    {
        return ReadMap<TrapType>("type");
    }
}
