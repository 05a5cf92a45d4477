using UnityEngine;

/// <summary>
/// 魔法燃烧: each attack, by chance, burns the rolled MP of its target.
/// </summary>
public class MagicBuringAffix : CombatAttackAffixBase
{
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (CommonUtils.RollChance(attr.triggerRate))
        {
            target.DecreaseMP(Mathf.CeilToInt(affectVal));
        }
        return true;
    }
}
