/// <summary>
/// A row of the monster affix table; level is the floor level it may be drawn for.
/// </summary>
public class MonsterAffixAttribute : AffixBaseAttribute
{
    public MonsterAffixType type;
    public int level;
}
