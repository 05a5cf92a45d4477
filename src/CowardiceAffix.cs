/// <summary>
/// 胆怯 (elite): each round, below 30% of its life the monster cowers and dodges more often by the
/// rolled rate; at 30% or more it stops.
/// </summary>
public class CowardiceAffix : RoundAffixBase
{
    public CowardiceAffix() : base()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (!isUsed)
        {
            if (owner.hpRate < 0.3f && owner.state != ActorState.eDied && !isSuspend)
            {
                SetEffect(affectVal);
                isUsed = true;
            }
        }
        else if (owner.hpRate >= 0.3f)
        {
            SetEffect(-affectVal);
            isUsed = false;
        }
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        if (isUsed)
        {
            SetEffect(-affectVal);
            isUsed = false;
        }
    }

    protected void SetEffect(float val)
    {
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.dodgeRate = val;
        owner.SetTempAttribute(baseAttr, true);
    }
}
