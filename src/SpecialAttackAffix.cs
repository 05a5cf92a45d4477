using UnityEngine;

/// <summary>
/// 特殊攻击: after its attack, by chance, the monster strikes once more for the rolled damage.
/// (A ranged holder also flashes before it shoots, see Monster.RemoteAttack.)
/// </summary>
public class SpecialAttackAffix : CombatAttackAffixBase
{
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (CommonUtils.RollChance(attr.triggerRate))
        {
            target.Defense(owner, Mathf.CeilToInt(affectVal), EquipSlot.eMainHand, false, true);
        }
        return true;
    }
}
