/// <summary>
/// 抗性削弱: each attack, by chance, takes the rolled value off its target's resist rate. The
/// target gets it all back when the affix goes.
/// </summary>
public class ResistSunderAffix : CombatAttackAffixBase
{
    protected Actor sunderTarget;
    protected float sunderVal;

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (CommonUtils.RollChance(attr.triggerRate))
        {
            if (sunderTarget != target)
            {
                Restore();
                sunderTarget = target;
            }
            sunderVal += affectVal;
            SetEffect(-affectVal);
        }
        return true;
    }

    protected override void UnInit()
    {
        Restore();
        base.UnInit();
    }

    protected void Restore()
    {
        if (sunderTarget != null && sunderVal != 0f)
        {
            SetEffect(sunderVal);
        }
        sunderVal = 0f;
    }

    protected void SetEffect(float val)
    {
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.resistRate = val;
        sunderTarget.SetTempAttribute(baseAttr, true);
    }
}
