/// <summary>
/// Holy water: the target takes no new debuff from props, traps or affixes for abk.round rounds.
/// </summary>
public class DebuffAntiSkill : SkillBase
{
    protected override bool Init()
    {
        if (!base.Init())
            return false;

        SetEffect(true);
        return true;
    }

    public override void EndWork()
    {
        SetEffect(false);
    }

    protected void SetEffect(bool on)
    {
        if (on)
            abr.SetBuff(ActorBuffState.eDebuffAntiByProp);
        else
            abr.RemoveBuff(ActorBuffState.eDebuffAntiByProp);
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eDebuffAntiByProp, on ? 1 : 0);
    }
}
