/*
 * Self-targeted affix whose Init calls ChangeProperty on the hero with affectVal truncated to int;
 * it has no UnInit of its own.
 */
using UnityEngine;

/// <summary>
/// 地精卷debuffOut
/// </summary>
public class GoblinDebuffOutAffix : AffixSkillBase 
{
	public GoblinDebuffOutAffix()
        : base()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        Hero.getInstance().ChangeProperty((int)affectVal, true);

        return true;
    }
}
