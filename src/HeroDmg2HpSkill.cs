/// <summary>
/// Holds the eDmg2Hp state from Init until EndWork. Init sets it both on the owner and in
/// BuffManagerBase. DoWork only marks the skill working before deferring to the base.
/// </summary>
public class HeroDmg2HpSkill : SkillBase
{
    public HeroDmg2HpSkill()
    {
        isAutoSkill = true;
        needRepeat = true;
        isSingleTarget = true;
    }

    protected override bool Init()
    {
        if (!base.Init())
            return false;

        owner.SetBuff(ActorBuffState.eDmg2Hp);
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eDmg2Hp, 1);

        return true;
    }

    public override bool DoWork()
    {
        if(!isWorking)
        {
            isWorking = true;
        }

        return base.DoWork();
    }

    public override void EndWork()
    {
        // Not guarded by isWorking, so both states are cleared on every EndWork call.
        owner.RemoveBuff(ActorBuffState.eDmg2Hp);
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eDmg2Hp, 0);
    }
}
