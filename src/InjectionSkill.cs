using UnityEngine;

public class InjectionSkill : PropSkillBase {

	public InjectionSkill()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied)
        {
            // Fixed amounts of 10 and 1, independent of attr.effectVal.
            target.hm(10);
            target.__nb7586d310e5efb1b7d10a917(1);
            return true;
        }
        return false;
    }
}
