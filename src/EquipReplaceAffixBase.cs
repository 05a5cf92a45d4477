/*
 * Base for equip-replace affixes. SetOwner adds the affix to the owner's equipReplaceAffixList and
 * UnInit removes it. AutoWork returns false when there is no target or the target is dead, and
 * subclasses check this before acting.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 装备替换词缀词缀
/// </summary>
public class EquipReplaceAffixBase : AffixSkillBase
{
    public EquipReplaceAffixBase()
    {
        usageType = AffixUsageType.eEquipReplace;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.equipReplaceAffixList.Add(this);
    }

    public override bool AutoWork()
    {
        if (target == null || target.state == ActorState.eDied)
        {
            return false;
        }
        return true;
    }

    protected override void UnInit()
    {
        owner.equipReplaceAffixList.Remove(this);
    }
}
