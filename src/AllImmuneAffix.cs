/*
 * Attribute affix that sets the all-immune buff on its owner in Init and removes it in UnInit; the
 * constructor argument only decides isRefresh.
 */
using UnityEngine;

/// <summary>
/// 魔王全免疫状态技能词条
/// 免疫所有debuff和buff效果词条
/// 关卡加载刷新
/// </summary>
public class AllImmuneAffix : AttributeAffixBase
{
    public AllImmuneAffix(bool autoRefresh = false) : base()
    {
        isRefresh = autoRefresh;
    }

    protected override bool Init()
    {
        owner.SetBuff(ActorBuffState.eAllImmune);
        return true;
    }

    protected override void UnInit()
    {
        owner.RemoveBuff(ActorBuffState.eAllImmune);
    }
}
