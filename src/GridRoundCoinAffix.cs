using UnityEngine;

/// <summary>
/// 格子回合结束增加银币数量效果词条
/// 翻块后，有50%概率增加10银币（ 稳定获得1银币 ）
/// </summary>
public class GridRoundCoinAffix : GridTurnOverAffixBase 
{
    public GridRoundCoinAffix()
        : base()
    {
        isTargetSelf = true;
    }

    /// <summary>
    /// Coins come out at the tile just turned over, held in the static sMaskGridTarget.
    /// </summary>
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (target != null
            && CommonUtils.RollChance(attr.triggerRate)
            && !isSuspend)
        {
            // affectVal is truncated, so 10.9 gives 10 coins.
            SkillFxManager.PlayGetCoin(GridTurnOverAffixBase.sMaskGridTarget.transform.localPosition, (int)affectVal, false);

            Singleton2Mono<AudioManager>.GetInstance().PlayPickBox();
        }

        UnityEngine.Debug.Log("GridRoundCoinAffix " + "trigger!");

        return true;
    }
}
