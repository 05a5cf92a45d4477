/*
 * Before-attack affix that toggles a dodge-rate bonus on its owner around the 30% hp line, with
 * isUsed recording whether the bonus is currently applied.
 */
using UnityEngine;

public class DodgeIncByHpDecAffix : CombatBeforeAttackAffixBase
{
    public DodgeIncByHpDecAffix():base()
    {
    }

    protected void SetEffect(float val)
    {
        BaseAttribute incAttr = new BaseAttribute();
        incAttr.extAttr.dodgeRate = val;
        owner.AddAttrBase(incAttr, true);
    }

    public override bool AutoWork()
    {
        if(!base.AutoWork())
        {
            return false;
        }

        // Turning on needs hp at or below 0.3 and a passed triggerRate roll; a failed roll leaves
        // it off until the next call.
        if(!isUsed && owner.hpRate <= 0.3f && 
            CommonUtils.RollChance(attr.triggerRate))
        {
            SetEffect(affectVal);
            isUsed = true;
        }
        else if(isUsed && owner.hpRate > 0.3f)
        {
            SetEffect(-1f * affectVal);
            isUsed = false;
        }

        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();

        // Takes off a bonus still applied at teardown so the owner's dodge is not left raised.
        if (isUsed)
        {
            SetEffect(-1f * affectVal);
            isUsed = false;
        }
    }
}
