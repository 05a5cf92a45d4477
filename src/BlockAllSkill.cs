/// <summary>
/// Great shield: the target is immune to every attack for abk.round rounds.
/// </summary>
public class BlockAllSkill : SkillBase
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
            abr.SetBuff(ActorBuffState.eAllImmune);
        else
            abr.RemoveBuff(ActorBuffState.eAllImmune);
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eAllImmune, on ? 1 : 0);
    }
}
