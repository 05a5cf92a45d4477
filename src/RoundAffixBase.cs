using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 回合制词缀
/// </summary>
public class RoundAffixBase : AffixSkillBase
{
    public RoundAffixBase()
    {
        usageType = AffixUsageType.eRound;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        // Listed on the owner. UnInit removes it from the same list.
        owner.roundAffixList.Add(this);
    }

    protected override void UnInit()
    {
        owner.roundAffixList.Remove(this);
    }
}
