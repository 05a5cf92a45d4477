/// <summary>
/// 以血换攻 (elite): the monster trades life for attack, the rolled value off its max HP rate and
/// onto its attack rate.
/// </summary>
public class Hp2AtkAffix : AttributeAffixBase
{
    public Hp2AtkAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    protected override bool Init()
    {
        target.SetBuff(ActorBuffState.eEliteHp2Atk);
        return base.Init();
    }

    protected override void UnInit()
    {
        target.RemoveBuff(ActorBuffState.eEliteHp2Atk);
        base.UnInit();
    }

    protected override void SetEffect(float val)
    {
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.hpRate = -val;
        baseAttr.extAttr.atkRate = val;
        target.SetTempAttribute(baseAttr, this.isRefresh);
    }
}
