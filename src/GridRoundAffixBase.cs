/*
 * Base for grid-round affixes. The affix stays in the owner's gridRoundAffixList from SetOwner
 * until UnInit. The static sMaskGridTarget is one value shared by every instance.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 格子行动词缀
/// </summary>
public class GridRoundAffixBase : AffixSkillBase
{
    public static MaskGrid sMaskGridTarget; //当前目标怪物所站的格子

    public GridRoundAffixBase()
    {
        usageType = AffixUsageType.eGridRound;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.gridRoundAffixList.Add(this);
    }

    protected override void UnInit()
    {
        owner.gridRoundAffixList.Remove(this);
    }
}
