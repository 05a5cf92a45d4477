/*
 * Self-targeted affix that raises the hero's static skill cost buff by one on Init and lowers it
 * by one on UnInit, clearing the prop UI's use condition both times.
 */
using UnityEngine;

/// <summary>
/// 荒芜debuff
/// 所有技能+5消耗
/// </summary>
public class DesolationDebuffAffix : AffixSkillBase 
{
	public DesolationDebuffAffix():base()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        Hero.skillCostBuff++;
        PropUIManager.ClearUseConditon();

        return true;
    }

	protected override void UnInit()
    {
        base.UnInit();

        Hero.skillCostBuff -= 1;
        PropUIManager.ClearUseConditon();
    }
}
