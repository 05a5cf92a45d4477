//体能
public class StaminaAffix : AttributeAffixBase
{
    public StaminaAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    /// <summary>
    /// Applies the truncated stamina as a temporary attribute, then passes stamina times the Hero's
    /// GetStamina2Hp to BloodItem.SetBaseVal, so 5 with a factor of 10 passes 50. A non-Hero target
    /// throws InvalidCastException.
    /// </summary>
    protected override void SetEffect(float val)
    {
        if (null != this.target)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            baseAttr.stamina = (int)val;
            this.target.SetTempAttribute(baseAttr, this.isRefresh);
            BloodItem.SetBaseVal(baseAttr.stamina * ((Hero)target).GetStamina2Hp());
            UnityEngine.Debug.Log("StaminaAffix trigger!");
        }
    }

}
