/*
 * Self-targeted level-load affix that shows all traps through HelpBehavior on each successful base
 * step; Init calls AutoWork, so traps are also shown at initialization.
 */
using UnityEngine;

/// <summary>
/// 标记地刺词条
/// 每回合，标记地刺，一般在重要关卡出现，最良心的御用词条
/// 关卡加载刷新
/// </summary>
public class TrapMarkAffix : LevelLoadAffixBase
{
    public TrapMarkAffix() : base()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        return AutoWork();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        HelpBehavior.GetInstance().ShowAllTrap();

        UnityEngine.Debug.Log("TrapMarkAffix " + "trigger!");

        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
    }
}
