/*
 * Round affix that adds a dodge-rate bonus to its target while the owner's hp is below 30% and
 * takes it off once hp is back to 30% or more; isUsed tracks whether the bonus is on.
 */
using UnityEngine;

/// <summary>
/// 战斗关内闪避率变更.
/// </summary>
public class DodgeIncExAffix : RoundAffixBase
{
    public DodgeIncExAffix():base()
    {
        isTargetSelf = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (!isUsed)
        {
            // Turning on also needs a triggerRate roll and an unsuspended affix, and hp exactly
            // 0.3 does not qualify; suspension does not block removal.
            if (owner.hpRate < 0.3f 
                && CommonUtils.RollChance(attr.triggerRate) 
                && !isSuspend)
            {
                SetEffect(affectVal);
                isUsed = true;
            }
        }

        else if (owner.hpRate >= 0.3f)
        {
            SetEffect(-1f * affectVal);
            isUsed = false;
        }

        return true;
    }

    protected void SetEffect(float val)
    {
        // Without a target the attribute is not touched.
        if (target != null)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            baseAttr.extAttr.dodgeRate = val;

            target.AddAttrBase(baseAttr, false);

            UnityEngine.Debug.Log("DodgeIncExAffix " + "trigger!");
        }
    }

    protected override void UnInit()
    {
        base.UnInit();

        if (isUsed)
        {
            SetEffect(-1f * affectVal);
            isUsed = false;
        }
    }
}
