/*
 * Extends the per-turn coin affix: Init lowers the hero's all-damage buff by 3 and raises the coin
 * bonus by 0.1 before base Init, and UnInit undoes both afterwards.
 */
using UnityEngine;

/// <summary>
/// 地精卷buff词条
/// </summary>
public class GoblinBuffAffix : GridRoundCoinAffix 
{
    public GoblinBuffAffix():base()
    {
    }

    protected override bool Init()
    {
        Hero.getInstance().dmgAllBuff -= 3;
        GameOverUI.coinBonus += 0.1f;

        return base.Init();
    }

    protected override void UnInit()
    {
        base.UnInit();

        Hero.getInstance().dmgAllBuff += 3;
        GameOverUI.coinBonus -= 0.1f;
    }
}
