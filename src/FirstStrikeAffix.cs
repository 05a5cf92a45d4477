/// <summary>
/// 先手: the monster strikes back before the hero's blow lands.
/// </summary>
public class FirstStrikeAffix : AttributeAffixBase
{
    public FirstStrikeAffix() : base()
    {
    }

    protected override bool Init()
    {
        target.actionSeq = ActionSquence.eFirst;
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        target.actionSeq = ActionSquence.eNormal;
    }
}
