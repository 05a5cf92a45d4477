using UnityEngine;

/// <summary>
/// 荆棘Ex (elite): like BounceAffix, each blow it takes sends the damage back to the attacker, and,
/// by chance, the rolled damage on top. The flag of the attribute affixes' constructors has nothing
/// to refresh here.
/// </summary>
public class BounceExAffix : CombatBeAttackAffixBase
{
    public BounceExAffix(bool autoRefresh = false)
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        int dmg = owner.realDmgBack;
        if (CommonUtils.RollChance(attr.triggerRate))
        {
            dmg += Mathf.CeilToInt(affectVal);
        }
        if (dmg > 0)
        {
            target.Defense(owner, dmg, EquipSlot.eMainHand, false, true);
        }
        return true;
    }
}
