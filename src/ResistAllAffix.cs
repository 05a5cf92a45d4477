//全抗性
public class ResistAllAffix : AttributeAffixBase
{
    public ResistAllAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    /// <summary>
    /// Applies affectVal untruncated to extAttr.resistRate as a temporary attribute and, with
    /// showBuff set, turns on the eAllResistUp buff icon.
    /// </summary>
    protected override void SetEffect(float val)
    {
        if (null != this.target)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            baseAttr.extAttr.resistRate = val;
            this.target.SetTempAttribute(baseAttr, this.isRefresh);

            if (this.showBuff)
            {
                BuffManagerBase.GetInstance().setBuff(ActorBuffState.eAllResistUp, 1);
            }
            UnityEngine.Debug.Log("ResistAllAffix trigger!");
        }
    }

    /// <summary>
    /// Clears the eAllResistUp icon before the base teardown, under the same showBuff check as
    /// SetEffect.
    /// </summary>
    protected override void UnInit()
    {
        if (this.showBuff)
        {
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eAllResistUp, 0);
        }

        base.UnInit();
    }

}
