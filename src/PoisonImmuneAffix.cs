/// <summary>
/// 毒怪: the monster is immune to poison.
/// </summary>
public class PoisonImmuneAffix : AttributeAffixBase
{
    public PoisonImmuneAffix(bool autoRefresh = false) : base()
    {
        this.isRefresh = autoRefresh;
    }

    protected override bool Init()
    {
        owner.SetBuff(ActorBuffState.ePoisonImmune);
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        owner.RemoveBuff(ActorBuffState.ePoisonImmune);
    }
}
