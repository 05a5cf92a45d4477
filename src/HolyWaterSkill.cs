/*
 * Self-targeted prop that works on a living target. It configures the static DebuffAntiSkill with
 * the hero as owner and rounds from attr.effectVal, calls Clean on CurseAffix, EtchAffix and
 * WeakenAffix, forces MPosionSkill to uninitialise, and shows the holy water effect.
 */
using UnityEngine;

public class HolyWaterSkill : PropSkillBase {

	public HolyWaterSkill()
    {
        isTargetSelf = true;
    }

    protected static DebuffAntiSkill root = new DebuffAntiSkill();
    public override bool DoWork()
    {
        base.DoWork();
        if(target != null && target.state != ActorState.eDied)
        {
            SkillBaseAttribute skillAttr = new SkillBaseAttribute();
            skillAttr.mpCost = 0;
            skillAttr.round = (int)attr.effectVal;
            root.isRestartable = true;
            root.isToggle = false;
            root.SetSkillAttr(skillAttr);
            root.SetOwner(Hero.getInstance());
            root.SetTarget(target);
            CurseAffix.Clean();
            EtchAffix.Clean();
            WeakenAffix.Clean();
            MPosionSkill.ForceUninit();
            SkillFxManager.ShowHolyWaterFx();
            return true;
        }
        return false;
    }
}
