/*
 * On-attack affix that wraps a HeroFrostSkill with no MP cost and the attr's round count. Each
 * trigger that passes a triggerRate roll against a living target without all-immunity sets the
 * skill on that target. Unlike the bleed affix, the rolled value is never passed to the skill.
 */
using UnityEngine;

public class FrostMAffix : CombatAttackAffixBase
{
    protected HeroFrostSkill root;
    public FrostMAffix()
    {
        root = new HeroFrostSkill();
        root.isRestartable = true;
        root.isToggle = false;
    }

    public override void SetAffixAttr(AffixBaseAttribute attr)
    {
        base.SetAffixAttr(attr);

        SkillBaseAttribute skillAttr = new SkillBaseAttribute();
        skillAttr.mpCost = 0;
        skillAttr.round = attr.round;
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
        if (CommonUtils.RollChance(attr.triggerRate) && !target.HasBuffState(ActorBuffState.eAllImmune))
        {
            root.SetTarget(target);
        }

        Debug.Log("FrostMAffix trigger!");
        return true;
    }
}
