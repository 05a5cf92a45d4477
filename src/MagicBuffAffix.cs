/*
 * Attribute affix that adds val, truncated to int, to both the hero's magic damage buff and its
 * physical damage-taken counter.
 */
using UnityEngine;

/// <summary>
/// 终焉卷轴buff
/// </summary>
public class MagicBuffAffix : AttributeAffixBase 
{
    public MagicBuffAffix():base()
    {

    }

    protected override void SetEffect(float val)
    {
        Hero.getInstance().dmgMagBuff += (int)val;
        Hero.getInstance().takeDmgPhyDeuff += (int)val;
    }
}
