/// <summary>
/// 骷髅: the monster feeds on the dead: its attack rate is the rolled value times the skulls left on
/// the floor (cells where monsters died), brought up to date each round.
/// </summary>
public class SkullAffix : RoundAffixBase
{
    protected float bonus;

    public SkullAffix() : base()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (owner.state != ActorState.eDied)
        {
            SetEffect(isSuspend ? 0f : affectVal * GameData.GetUsedGridCounts());
        }
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        SetEffect(0f);
    }

    protected void SetEffect(float val)
    {
        if (val == bonus)
        {
            return;
        }
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.atkRate = val - bonus;
        owner.SetTempAttribute(baseAttr, true);
        bonus = val;
    }
}
