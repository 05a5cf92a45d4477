//魔法发现率
public class MFAffix : AttributeAffixBase
{
    public MFAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    /// <summary>
    /// Adds the truncated value to extAttr.mf as a temporary attribute and, if showBuff is set,
    /// turns the eMfUp buff icon on.
    /// </summary>
    protected override void SetEffect(float val)
    {
        if (null != this.target)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            baseAttr.extAttr.mf = (int)val;
            this.target.SetTempAttribute(baseAttr, this.isRefresh);

            if (this.showBuff)
            {
                BuffManagerBase.GetInstance().setBuff(ActorBuffState.eMfUp, 1);
            }
            UnityEngine.Debug.Log("MFAffix trigger!");
        }
    }

    /// <summary>
    /// Turns the eMfUp icon back off before the base teardown, under the same showBuff check as
    /// SetEffect.
    /// </summary>
    protected override void UnInit()
    {
        if (this.showBuff)
        {
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eMfUp, 0);
        }
        base.UnInit();
    }

}
