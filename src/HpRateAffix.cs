using UnityEngine;

/// <summary>
/// 生命加成提升. 
/// </summary>
public class HpRateAffix : AttributeAffixBase
{
    /// <summary>
    /// autoRefresh is stored in isRefresh and passed through to AddAttrBase.
    /// </summary>
    public HpRateAffix(bool autoRefresh = false):base()
    {
        isRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute incAttr = new BaseAttribute();
            incAttr.extAttr.hpRate = val;

            target.AddAttrBase(incAttr, isRefresh);

            UnityEngine.Debug.Log("HpAffix " + "trigger!");
        }
    }
}
