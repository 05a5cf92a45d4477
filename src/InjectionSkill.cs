/*
 * Self-targeted prop that, on a living target, adds a fixed 10 hp and 1 MP and reports success. A
 * dead target returns false.
 */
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
            target.IncHp(10);
            target.IncreaseMP(1);
            return true;
        }
        return false;
    }
}
