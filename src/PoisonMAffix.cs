/*
 * Holds a PoisonSkill that it fills from the affix attributes and owner. On each attack, after the
 * base check, it rolls attr.triggerRate and hands the target to that skill unless the target has
 * eAllImmune, ePoisonImmune or eDebuffAntiByProp.
 */
using UnityEngine;

//毒
public class PoisonMAffix : CombatAttackAffixBase
{
    protected PoisonSkill root;
    public PoisonMAffix()
        : base()
    {
        this.root = new PoisonSkill();
        this.root.IsByEquipAffix = true;
        this.root.isLeftHand = false;
    }

    public override void SetAffixAttr(AffixBaseAttribute attr)
    {
        base.SetAffixAttr(attr);

        // The skill values are built after base.SetAffixAttr: no Mp cost, the affix's round count,
        // and affectVal as the poison value.
        SkillBaseAttribute skillAttr = new SkillBaseAttribute();
        skillAttr.mpCost = 0;
        skillAttr.round = attr.round;
        skillAttr.val = this.affectVal;
        this.root.SetSkillAttr(skillAttr);

    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        // The cast throws InvalidCastException unless the owner is a Hero.
        this.root.SetOwner((Hero)actor);
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (CommonUtils.RollChance(this.attr.triggerRate)
            && !this.target.HasBuffState(ActorBuffState.eAllImmune)
            && !this.target.HasBuffState(ActorBuffState.ePoisonImmune)
            && !this.target.HasBuffState(ActorBuffState.eDebuffAntiByProp))
        {
            this.root.SetTarget(target);

        }

        Debug.Log("PoisonMAffix trigger!");
        return true;
    }

  

}
