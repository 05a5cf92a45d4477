/*
 * Combat-attack affix that, once per use, calls DoModifyHpRate(0.5f) on the owner when it is at or
 * below 15% hp and the target has died; isUsed guards the single use.
 */
using UnityEngine;

/// <summary>
/// 魔王排斥效果词条
/// 当伤害到生命值低于15%，且打死该怪物，可以恢复50%生命，这个效果只能触发一次.
/// 关卡加载刷新
/// </summary>
public class HpRestoreExAffix : CombatAttackAffixBase
{
    public HpRestoreExAffix():base()
    {
        isClearByLevel = true;
        isResetByLevel = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (owner.hpRate <= 0.15f
            && target.state == ActorState.eDied
            && !isUsed)
        {
            owner.DoModifyHpRate(0.5f);

            isUsed = true;
        }

        return true;
    }

    protected override void UnInit()
    {
        // Base teardown runs only when the owner has died; otherwise the affix stays and is just
        // re-armed.
        if (owner.state == ActorState.eDied)
        {
            base.UnInit();
        }
        
        isUsed = false;
    }

    /// <summary>
    /// Only re-arms the one-time heal, without calling the base version.
    /// </summary>
    public override void ResetTarget()
    {
        isUsed = false;
    }
}
