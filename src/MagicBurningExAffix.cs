using UnityEngine;

/// <summary>
/// 魔法燃烧Ex: each attack, by chance, burns the rolled MP of its target, which takes as much
/// damage as the MP it had left to burn.
/// </summary>
public class MagicBurningExAffix : CombatAttackAffixBase
{
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (CommonUtils.RollChance(attr.triggerRate))
        {
            int burn = Mathf.Min(Mathf.CeilToInt(affectVal), Mathf.CeilToInt(target.CurMp));
            target.DecreaseMP(burn);
            if (burn > 0)
            {
                target.Defense(owner, burn, EquipSlot.eMainHand, false, true);
            }
        }
        return true;
    }
}
