using UnityEngine;

/// <summary>
/// 特殊攻击Ex (elite): after its attack, by chance, the monster strikes once more for the rolled
/// share of its attack.
/// </summary>
public class SpecialAttackExAffix : CombatAttackAffixBase
{
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (CommonUtils.RollChance(attr.triggerRate))
        {
            target.Defense(owner, Mathf.CeilToInt(owner.CalcAtkNum() * affectVal), EquipSlot.eMainHand, false, true);
        }
        return true;
    }
}
