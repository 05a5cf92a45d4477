/*
 * Caps GridRoundPhyDmgAffix's growing physical bonus: once curDmg passes 10 the base step is
 * skipped, otherwise each successful base step is followed by SetMagic(1) on the hero.
 */
using UnityEngine;

/// <summary>
/// 刃斗士词条buff
/// </summary>
public class CombateBuffAffix : GridRoundPhyDmgAffix
{
    public CombateBuffAffix()
        : base()
    {

    }

    public override bool AutoWork()
    {
        if (curDmg > 10)
        {
            return true;
        }

        if (!base.AutoWork())
        {
            return false;
        }

        Hero.getInstance().SetMagic(1);

        return true;
    }
}
