/// <summary>
/// What an affix needs: its effect range (rolled once, see AffixSkillBase), trigger chance,
/// length in rounds and number of targets.
/// </summary>
public class AffixBaseAttribute
{
    public int id;
    public string affixName;
    public string affixDetail;
    public float minVal;
    public float maxVal;
    public int round;
    public int targetNum;
    public float triggerRate;
}
