/*
 * Self-targeted be-attacked affix that, after a successful base step, gives the owner affectVal
 * mana (truncated to int) when a triggerRate roll passes and the owner has an attacker set.
 */
using UnityEngine;

/// <summary>
/// 魔力恢复嘲讽被攻击类型
/// 被普通攻击后，增加35-37点魔力
/// 概率
/// </summary>
public class MpRestoreByBeAtkAffix : CombatBeAttackAffixBase
{
    public MpRestoreByBeAtkAffix():base()
    {
        isTargetSelf = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (CommonUtils.RollChance(attr.triggerRate) &&
            owner.attackActor != null)
        {
            owner.IncreaseMP((int)affectVal);
        }

        return true;
    }
}
