using System.Collections.Generic;

/// <summary>
/// An auxiliary building's texts and how many of it a floor may hold; isShowed (its first
/// appearance was shown) is kept across versions.
/// </summary>
public class AuxiliaryAttribute : DbObjectBase<AuxiliaryAttribute>
{
    public AuxiliaryType type;
    public string name;
    public string detail;
    public int appearNums;
    public bool isShowed;

    public void Change2Showed(bool showed)
    {
        isShowed = showed;
        UpdateRow("type", "isShowed");
    }

    public static Dictionary<AuxiliaryType, AuxiliaryAttribute> GetAuxiliaryMap()
    {
        return ReadMap<AuxiliaryType>("type");
    }
}
