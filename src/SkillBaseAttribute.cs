/// <summary>
/// What a skill needs: cost, length in rounds and effect value.
/// </summary>
public class SkillBaseAttribute
{
    public int id;
    public string skillName;
    public string skillDetail;
    public int round;
    public int mpCost;
    public float val;
}
