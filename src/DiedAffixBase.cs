/*
 * Base for on-death affixes, marked as self-targeted. SetOwner adds the affix to the owner's
 * diedAffixList, and UnInit removes it from that list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 死亡词缀
/// </summary>
public class DiedAffixBase : AffixSkillBase
{
    public bool isClear;
    public DiedAffixBase()
    {
        isTargetSelf = true;
        usageType = AffixUsageType.eDied;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.diedAffixList.Add(this);
    }

    protected override void UnInit()
    {
        owner.diedAffixList.Remove(this);
    }
}
