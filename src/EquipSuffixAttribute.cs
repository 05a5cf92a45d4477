/// <summary>
/// A row of the suffix table; the table EquipSuffixTemplete says which items and affix levels
/// may roll it (EquipDatabase.GetAllowedSuffixes).
/// </summary>
public class EquipSuffixAttribute : AffixBaseAttribute
{
    public EquipSuffixType type;
    public int level;
}
