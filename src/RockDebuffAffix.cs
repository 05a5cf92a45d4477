/*
 * Self-targeted affix that raises the hero's all-damage-taken debuff by affectVal, truncated to
 * int, on Init and lowers it by the same amount on UnInit.
 */
using UnityEngine;

/// <summary>
/// 岩卷debuff词条
/// </summary>
public class RockDebuffAffix : AffixSkillBase 
{
	public RockDebuffAffix() : base()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        Hero.getInstance().takeDmgAllDebuff += (int)affectVal;

        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();

        Hero.getInstance().takeDmgAllDebuff += (int)(-1f * affectVal);
    }
}
