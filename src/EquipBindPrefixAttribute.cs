using System.Collections.Generic;

/// <summary>
/// A prefix rolled on a user's item: the prefix row and the rolled values.
/// </summary>
public class EquipBindPrefixAttribute
{
    public int id;
    public int userEquipId;
    public int affixId;
    public float minVal;
    public float maxVal;

    public static List<EquipPrefixAttribute> GetEquipBindPrefixList(int userEquipId, bool isClose)
    {
        return EquipDatabase.GetBindList<EquipPrefixAttribute>("EquipBindPrefixAttribute", userEquipId, isClose);
    }
}
