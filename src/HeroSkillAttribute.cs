/// <summary>
/// Hero skill data: the shared skill attributes plus its SkillType.
/// </summary>
public class HeroSkillAttribute : SkillBaseAttribute
{
    public SkillType skillType;
}
