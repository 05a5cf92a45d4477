/*
 * Base for level-load affixes. SetOwner adds the affix to GameData.levelAutoWorkList instead of a
 * list on the owner, and UnInit removes it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 游戏数据加载词缀
/// </summary>
public class LevelLoadAffixBase : AffixSkillBase
{
    public LevelLoadAffixBase()
    {
        usageType = AffixUsageType.eLevelLoad;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        GameData.levelAutoWorkList.Add(this);
    }

    protected override void UnInit()
    {
        GameData.levelAutoWorkList.Remove(this);
    }
}
