/*
 * Before-attack affix that, once base checks pass, gives the owner the critical-call buff when the
 * target is alive, at or below 20% hp, and a triggerRate roll succeeds.
 */
using UnityEngine;

/// <summary>
/// 英雄拼死一搏状态技能词条
/// 攻击后，当目标血量低于20%且目标未死亡时，触发目标拼死一搏状态
/// 75%伤害 生命过后10%就死 快攻 （该词条会刷新自己的持续时间）
/// </summary>
public class CriticalCallAffix : CombatBeforeAttackAffixBase
{
    public CriticalCallAffix():base()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        // The bound is inclusive: hpRate 0.2 qualifies, 0.21 does not.
        if (target.hpRate <= 0.2f
            && target.state != ActorState.eDied
            && CommonUtils.RollChance(attr.triggerRate))
        {
            owner.SetBuff(ActorBuffState.eCriticalCall);
        }

        return true;
    }
}
