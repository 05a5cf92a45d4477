/*
 * On-attack affix that makes a living target take the rolled value, rounded up, as fire damage
 * from the owner, so 6.1 deals 7.
 */
using UnityEngine;

/// <summary>
/// 火元素附加效果
/// </summary>
public class ElementalFireAffix : CombatAttackAffixBase
{
    public ElementalFireAffix()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        target.Defense(owner, Mathf.CeilToInt(affectVal), MagicType.eFire, EquipSlot.eMainHand, false, true);
        Debug.Log("ElementalFireAffix trigger!");
        return true;
    }
}
