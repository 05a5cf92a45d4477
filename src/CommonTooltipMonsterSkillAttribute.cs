/// <summary>
/// One skill row of the monster tooltip.
/// </summary>
public class CommonTooltipMonsterSkillAttribute
{
	public string name;
	public string detail;
}
