/// <summary>
/// A row of the prefix table; the table EquipPrefixTemplete says which items and affix levels
/// may roll it (EquipDatabase.GetAllowedPrefixes).
/// </summary>
public class EquipPrefixAttribute : AffixBaseAttribute
{
    public EquipPrefixType type;
    public int level;
}
