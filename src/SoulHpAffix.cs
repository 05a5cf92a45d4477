using UnityEngine;

/// <summary>
/// 生命药剂恢复生命词条
/// 消耗125生命能量后，额外获得25生命药剂.
/// 关卡加载刷新
/// </summary>
public class SoulHpAffix : AffixSkillBase 
{
    public SoulHpAffix()
    {
        isTargetSelf = true;
    }

    /// <summary>
    /// Calls base.Init before raising the health base.
    /// </summary>
    protected override bool Init()
    {
        base.Init();

        MagicBltUI.IncHpBase((int)affectVal);

        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();

        MagicBltUI.IncHpBase(-1 * (int)affectVal);
    }
}
