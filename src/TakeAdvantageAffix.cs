using UnityEngine;

/// <summary>
/// 趁虚而入: when its target is below half of its life, the monster's attack, by chance, deals the
/// rolled damage on top.
/// </summary>
public class TakeAdvantageAffix : CombatAttackAffixBase
{
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (target.hpRate < 0.5f && CommonUtils.RollChance(attr.triggerRate))
        {
            target.Defense(owner, Mathf.CeilToInt(affectVal), EquipSlot.eMainHand, false, true);
        }
        return true;
    }
}
