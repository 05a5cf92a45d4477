/// <summary>
/// A row of the monster skill table; MonsterAttrClone.skillIds names the rows a monster has.
/// </summary>
public class MonsterActiveSkillAttribute : SkillBaseAttribute
{
    public MonsterActiveSkillType skillType;
}
