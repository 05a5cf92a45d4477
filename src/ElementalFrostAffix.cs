/*
 * On-attack affix that makes a living target take the rolled value, rounded up, as frost damage
 * from the owner, so 6.1 deals 7.
 */
using UnityEngine;

/// <summary>
/// 冰元素附加效果
/// </summary>
public class ElementalFrostAffix : CombatAttackAffixBase
{
    public ElementalFrostAffix()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        target.Defense(owner, Mathf.CeilToInt(affectVal), MagicType.eFrost, EquipSlot.eMainHand, false, true);
        Debug.Log("ElementalFrostAffix trigger!");
        return true;
    }
}
