/*
 * Self-targeted prop whose use only shows the coin rotate effect; its CheckIsTrigger adds nothing
 * to the base check.
 */
using UnityEngine;

public class LuckyCoinSkill : PropSkillBase {

    protected bool isShaking = false;
    /// <summary>
    /// Neither field is read.
    /// </summary>
    protected float bloodLimit = 0.1f;

	public LuckyCoinSkill()
    {
        isTargetSelf = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if (!base.CheckIsTrigger(ref tips))
        {
            return false;
        }
        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        // The effect is shown and success returned regardless of game state.
        SkillFxManager.ShowCoinRotateFx();
        return true;
    }
}
