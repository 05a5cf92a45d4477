/*
 * Base for attribute affixes, marked as self-targeted. SetOwner adds it to the owner's
 * attrAffixList. Init applies SetEffect with affectVal, and UnInit applies the negated value and
 * leaves the list, so a +5 effect is undone by -5.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 属性词缀
/// 功能实现
/// 1.修改属性
/// </summary>
public class AttributeAffixBase : AffixSkillBase
{
    public bool isRefresh;
    public bool showBuff;

    public AttributeAffixBase()
    {
        isTargetSelf = true;
        usageType = AffixUsageType.eAttribute;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.attrAffixList.Add(this);
    }

    protected virtual void SetEffect(float val)
    {

    }

    protected override bool Init()
    {
        SetEffect(affectVal);
        return true;
    }

    protected override void UnInit()
    {
        // Forces isRefresh true before the undo is passed to SetTempAttribute.
        isRefresh = true;
        // isRefresh is forced true first, so the undo always reaches SetTempAttribute with refresh
        // set.
        SetEffect(-1 * affectVal);
        owner.attrAffixList.Remove(this);
    }
}
