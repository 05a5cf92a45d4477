/// <summary>
/// The passive skill text shown for a career on the hero panel.
/// </summary>
public class HeroPassiveSkillAttribute : DbObjectBase<HeroPassiveSkillAttribute>
{
    public int id;
    public int heroId;
    public string detail;

    public static HeroPassiveSkillAttribute GetByHeroId(int heroId)
    {
        return SelectOne("heroId = @p0", heroId);
    }
}
