/*
 * Self-targeted combat-attack affix that disables the hero's help slot while active and, after
 * each successful base step, heals the owner by a share of max hp.
 */
using UnityEngine;

/// <summary>
/// 汲血技能
/// </summary>
public class EvilBuffAffix : CombatAttackAffixBase
{
    public EvilBuffAffix():base()
    {
        isTargetSelf = true;	
    }

    protected override bool Init()
    {
        Hero.getInstance().isHelpSlotEnabled = false;
        Hero.getInstance().RefreshHelpSlotState();
        
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();

        Hero.getInstance().isHelpSlotEnabled = true;
        Hero.getInstance().RefreshHelpSlotState();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        // Rounded up, so affectVal 0.05 with MaxHp 130 heals ceil(6.5) = 7; a zero or negative
        // result heals nothing but is still logged.
        int bloodHp = Mathf.CeilToInt(owner.MaxHp * affectVal);
        if (bloodHp > 0)
        {
            owner.IncHp(bloodHp);
        }

        Debug.Log(owner.actorName + " Suckblood hp " + bloodHp.ToString());

        return true;
    }
}
