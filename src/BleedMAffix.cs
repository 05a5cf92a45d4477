/*
 * On-attack affix that wraps a BleedingSkill. SetAffixAttr hands that skill the attr's round and
 * the rolled value at no MP cost. Each trigger that passes a triggerRate roll against a living
 * target without all or bleed immunity sets the bleed on that target.
 */
using UnityEngine;

/// <summary>
/// 流血词缀
/// </summary>
public class BleedMAffix : CombatAttackAffixBase
{
    protected BleedingSkill root;
    public BleedMAffix()
    {
        root = new BleedingSkill();
        root.isRestartable = true;
        root.isToggle = false;
    }

    public override void SetAffixAttr(AffixBaseAttribute attr)
    {
        base.SetAffixAttr(attr);

        SkillBaseAttribute skillAttr = new SkillBaseAttribute();
        skillAttr.mpCost = 0;
        skillAttr.round = attr.round;
        // affectVal is already rolled here because base.SetAffixAttr runs first.
        skillAttr.val = affectVal;
        root.SetSkillAttr(skillAttr);
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        root.SetOwner(actor);
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (CommonUtils.RollChance(attr.triggerRate) && !target.HasBuffState(ActorBuffState.eAllImmune) && !target.HasBuffState(ActorBuffState.eBleedingImmune))
        {
            root.SetTarget(target);
        }

        Debug.Log("BleedMAffix trigger!");
        return true;
    }
}
