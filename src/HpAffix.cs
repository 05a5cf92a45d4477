/*
 * Grants a temporary hp bonus of the truncated affix value through SetTempAttribute. When showBuff
 * is set, it turns the eHpUp buff icon on in SetEffect and off in UnInit, before the base teardown
 * runs.
 */
using UnityEngine;

//生命上限
public class HpAffix : AttributeAffixBase
{
    public HpAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (null != this.target)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            baseAttr.hp = (int)val;
            this.target.SetTempAttribute(baseAttr, this.isRefresh);

            if (this.showBuff)
            {
                BuffManagerBase.GetInstance().setBuff(ActorBuffState.eHpUp, 1);
            }

            UnityEngine.Debug.Log("HpAffix trigger!");
        }
    }

    protected override void UnInit()
    {
        if (this.showBuff)
        {
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eHpUp, 0);
        }

        base.UnInit();
    }
}
