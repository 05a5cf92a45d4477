using System.Collections.Generic;

/// <summary>
/// A suffix rolled on a user's item: the suffix row and the rolled values.
/// </summary>
public class EquipBindSuffixAttribute
{
    public int id;
    public int userEquipId;
    public int affixId;
    public float minVal;
    public float maxVal;

    public static List<EquipSuffixAttribute> GetEquipBindSuffixList(int userEquipId, bool isClose)
    {
        return EquipDatabase.GetBindList<EquipSuffixAttribute>("EquipBindSuffixAttribute", userEquipId, isClose);
    }
}
