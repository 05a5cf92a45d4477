using UnityEngine;

/// <summary>
/// 金币Buff，暂时只用于金币掉落显示
/// </summary>
public class CoinBonusAffix : AttributeAffixBase
{
    public CoinBonusAffix()
    {

    }

    /// <summary>
    /// Adds to a shared static bonus, so every active instance stacks; removal relies on the base
    /// class calling this with a negated value.
    /// </summary>
    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            GameOverUI.coinBonus += val;

            Debug.Log("CoinBonusAffix " + "trigger!");

            if (showBuff)
            {
                BuffManagerBase.GetInstance().setBuff(ActorBuffState.eCoinUp, 1);
            }
        }
    }

    /// <summary>
    /// Clears the coin-up icon before base teardown; the icon is only shown when showBuff is set.
    /// </summary>
    protected override void UnInit()
    {
        if (showBuff)
        {
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eCoinUp, 0);
        }

        base.UnInit();
    }
}
