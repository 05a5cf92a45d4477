/*
 * Base for grid-turn-over affixes. The affix stays in the owner's gridTurnOverAffixList from
 * SetOwner until UnInit. The static sMaskGridTarget is one value shared by every instance.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 格子翻转词缀
/// </summary>
public class GridTurnOverAffixBase : AffixSkillBase
{
    public static MaskGrid sMaskGridTarget; //当前目标怪物所站的格子

    public GridTurnOverAffixBase()
    {
        usageType = AffixUsageType.eGridTurnOver;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.gridTurnOverAffixList.Add(this);
    }

    protected override void UnInit()
    {
        owner.gridTurnOverAffixList.Remove(this);
    }
}
