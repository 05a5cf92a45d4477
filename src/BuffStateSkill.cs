/// <summary>
/// A skill that keeps one buff state on its target while it works, attr.round rounds, and shows
/// it in the buff bar.
/// </summary>
public abstract class BuffStateSkill : SkillBase
{
    protected abstract ActorBuffState BuffState { get; }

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
            target.SetBuff(BuffState);
        else
            target.RemoveBuff(BuffState);
        BuffManagerBase.GetInstance().setBuff(BuffState, on ? 1 : 0);
    }
}
