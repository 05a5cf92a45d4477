/*
 * Self-targeted affix that sets the static coin-punished flag on the game-over UI in Init and
 * clears it in UnInit after the base teardown.
 */
using UnityEngine;

/// <summary>
/// 地精卷debuff词条
/// </summary>
public class GoblinDebuffAffix : AffixSkillBase 
{
	public GoblinDebuffAffix()
        : base()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        GameOverUI.isCoinPunished = true;

        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();

        GameOverUI.isCoinPunished = false;
    }
}
