/*
 * Self-targeted affix whose Init only reports success; it applies nothing of its own.
 */
using UnityEngine;

/// <summary>
/// 荒芜debuffOut，结束后恢复
/// 所有技能-5消耗
/// </summary>
public class DesolationDebuffOutAffix : AffixSkillBase 
{
	public DesolationDebuffOutAffix():base()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        return true;
    }
}
