/*
 * On-attack affix that makes a living target take the rolled value, rounded up, as poison damage
 * from the owner, so 6.1 deals 7.
 */
using UnityEngine;

/// <summary>
/// 毒元素附加效果
/// </summary>
public class ElementalPoisonAffix : CombatAttackAffixBase
{
    public ElementalPoisonAffix()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        target.Defense(owner, Mathf.CeilToInt(affectVal), MagicType.ePoison, EquipSlot.eMainHand, false, true);
        Debug.Log("ElementalPoisonAffix trigger!");
        return true;
    }
}
