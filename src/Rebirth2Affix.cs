/*
 * Died affix that, on a triggerRate roll, revives the owner with blood and mana shares that halve
 * with each revival: affectVal, then affectVal/2, then affectVal/4.
 */
using UnityEngine;

/// <summary>
/// 重生词条Ex
/// 死亡复活n%生命和n%魔力，n递增2倍
/// </summary>
public class Rebirth2Affix : DiedAffixBase
{
    /// <summary>
    /// Reset to 1 in UnInit; e.g. affectVal 0.6 gives 0.6, then 0.3, then 0.15, and with MaxMp 100
    /// the second revival sets mana to 30.
    /// </summary>
    protected int divisor = 1;
    public Rebirth2Affix():base()
    {
        isClear = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (owner.state == ActorState.eDied
            && CommonUtils.RollChance(attr.triggerRate))
        {
            float effectVal = affectVal / divisor;
            owner.SetBlood(effectVal);
            // Mana is set to the same share of MaxMp, floored.
            owner.SetMagic(Mathf.FloorToInt(effectVal * owner.MaxMp));

            divisor *= 2;

            Debug.Log("Rebirth => back to life");
        }

        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();

        divisor = 1;
    }
}
