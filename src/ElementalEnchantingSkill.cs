/*
 * Self-targeted prop that reruns the static rootSkill on its owner. Any running instance is
 * cancelled first. It then gets a fresh attribute with round taken from attr.effectVal and zero MP
 * cost, is made non-toggle, and is started with AutoWork.
 */
using UnityEngine;

public class ElementalEnchantingSkill : PropSkillBase
{
    public static SkillBase rootSkill = null;

    public ElementalEnchantingSkill()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (rootSkill!=null && rootSkill.IsWorking())
        {
            rootSkill.CancelSkill();
        }
        SkillBaseAttribute skillAttr = new SkillBaseAttribute();
        skillAttr.round = (int)attr.effectVal;
        skillAttr.mpCost = 0;
        rootSkill.isToggle = false;
        rootSkill.SetSkillAttr(skillAttr);
        rootSkill.SetOwner(owner);
        rootSkill.SetTarget(owner);
        rootSkill.AutoWork();
        return true;
    }
}
