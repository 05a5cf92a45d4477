/*
 * Base for on-attack affixes. SetOwner adds the affix to the owner's combatAtkAffixList and UnInit
 * removes it. AutoWork returns false when there is no target or the target is dead, and subclasses
 * check this before acting.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 战斗攻击类词缀
/// </summary>
public class CombatAttackAffixBase : AffixSkillBase
{
    public CombatAttackAffixBase()
    {
        usageType = AffixUsageType.eCombatAttack;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.combatAtkAffixList.Add(this);
    }

    public override bool AutoWork()
    {
        if (target == null || target.state == ActorState.eDied)
        {
            return false;
        }
        return true;
    }

    protected override void UnInit()
    {
        owner.combatAtkAffixList.Remove(this);
    }
}
