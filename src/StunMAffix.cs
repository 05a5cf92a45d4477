/*
 * Holds a HeroStunSkill filled in through SetAffixAttr and SetOwner. On each attack, after the
 * base check, it rolls attr.triggerRate and passes the target to that skill unless the target has
 * eAllImmune.
 */
using UnityEngine;

//麻痹
public class StunMAffix : CombatAttackAffixBase
{
    protected HeroStunSkill root;
    public StunMAffix()
        : base()
    {
        this.root = new HeroStunSkill();
        this.root.IsByEquipAffix = true;
        this.root.isLeftHand = false;
    }

    public override void SetAffixAttr(AffixBaseAttribute attr)
    {
        base.SetAffixAttr(attr);

        // Only the Mp cost of 0 and the round count are set. Unlike the poison affix, affectVal is
        // not copied into the skill.
        SkillBaseAttribute skillAttr = new SkillBaseAttribute();
        skillAttr.mpCost = 0;
        skillAttr.round = attr.round;
        this.root.SetSkillAttr(skillAttr);
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        this.root.SetOwner(actor);
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (CommonUtils.RollChance(this.attr.triggerRate)
            && !this.target.HasBuffState(ActorBuffState.eAllImmune))
        {
            this.root.SetTarget(target);
        }

        Debug.Log("StunMAffix trigger!");
        return true;
    }

}
