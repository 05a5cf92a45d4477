/*
 * Attribute affix that adds each SetEffect value to the static coinIncRate shared by all
 * instances, making no change when there is no target.
 */
using UnityEngine;

/// <summary>
/// 牌子颜色加成提升. 
/// </summary>
public class GoldIncAffix : AttributeAffixBase
{
    public static float coinIncRate = 0;

    public GoldIncAffix():base()
    {

    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            coinIncRate += val;
            Debug.Log("GoldIncAffix " + "trigger!");
        }
    }
}
