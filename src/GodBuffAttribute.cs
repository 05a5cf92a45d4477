/// <summary>
/// A god's gift (a buff, by level: 0 the blessing, 1..3 the tattoos) or, with isExtraDebuff,
/// the curse that comes with worship paid in blood. Its values drive the affix it makes.
/// </summary>
public class GodBuffAttribute : AffixBaseAttribute
{
    public GodType godType;
    public GodBuffType buffType;
    public bool isExtraDebuff;
    public int level;
    public string name;
    public string nameEn;
    public string detail;
    public string detailEn;
    public string iconName;
}
