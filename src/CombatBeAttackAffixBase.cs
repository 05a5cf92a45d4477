/*
 * Base for on-hit affixes. SetOwner adds the affix to the owner's combatBeAtkAffixList and UnInit
 * removes it. AutoWork returns false when there is no target or the target is dead, and subclasses
 * check this before acting.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 战斗受击类词缀
/// </summary>
public class CombatBeAttackAffixBase : AffixSkillBase
{
    public CombatBeAttackAffixBase()
    {
        usageType = AffixUsageType.eCombatBeAttack;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.combatBeAtkAffixList.Add(this);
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
        owner.combatBeAtkAffixList.Remove(this);
    }
}
