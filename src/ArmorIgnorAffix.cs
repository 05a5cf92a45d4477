/*
 * Attribute affix marked as self-targeted that sets the weapon armor-ignore buff on its target
 * after the base SetTarget has run Init.
 */
using UnityEngine;

public class ArmorIgnorAffix : AttributeAffixBase
{
    public ArmorIgnorAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
        isTargetSelf = true;
    }

    public override void SetTarget(Actor actor)
    {
        base.SetTarget(actor);
        target.SetBuff(ActorBuffState.eArmorIgnorByWeapon);
    }
}
