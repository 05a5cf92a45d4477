/*
 * On-attack affix that makes a living target take the rolled value, rounded up, as thunder damage
 * from the owner, so 6.1 deals 7.
 */
using UnityEngine;

/// <summary>
/// 雷元素附加效果
/// </summary>
public class ElementalThunderAffix : CombatAttackAffixBase
{
    public ElementalThunderAffix()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        target.Defense(owner, Mathf.CeilToInt(affectVal), MagicType.eThunder, EquipSlot.eMainHand, false, true);
        Debug.Log("ElementalThunderAffix trigger!");
        return true;
    }
}
