/*
 * Adds each effect value to one static rate shared by all instances, when a target is set.
 */
using UnityEngine;

public class BloodVialRateIncAffix : AttributeAffixBase
{
    public static float bloodVialRate = 0;
    protected override void SetEffect(float val)
    {
        if (this.target != null)
        {
            BloodVialRateIncAffix.bloodVialRate += val;
            Debug.Log("BloodVialRateIncAffix trigger!");
        }
    }
}
