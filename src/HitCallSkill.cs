/*
 * Self-targeted prop that sets the eHitCall buff on the owner and passes that buff with 1 to
 * BuffManagerBase.setBuff.
 */
using UnityEngine;

public class HitCallSkill : PropSkillBase
{
    public HitCallSkill()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        owner.SetBuff(ActorBuffState.eHitCall);
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eHitCall, 1);
        return true;
    }
}
