/*
 * Self-targeted prop that configures a shared static BlockAllSkill with the owner and target, a
 * round count from attr.effectVal, no MP cost and restart allowed. It then shows the hero shield
 * effect.
 */
using UnityEngine;

public class GreatShieldSkill : PropSkillBase {

	public GreatShieldSkill()
    {
        isTargetSelf = true;
    }

    protected static BlockAllSkill root = new BlockAllSkill();
    public override bool DoWork()
    {
        base.DoWork();
        SkillBaseAttribute skillAttr = new SkillBaseAttribute();
        skillAttr.mpCost = 0;
        skillAttr.round = (int)attr.effectVal;
        root.isRestartable = true;
        root.isToggle = false;
        root.SetSkillAttr(skillAttr);
        root.SetOwner(owner);
        root.SetTarget(target);
        SkillFxManager.ShowHeroShield();
        return true;
    }
}
