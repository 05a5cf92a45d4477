/*
 * Heals its own actor by affectVal rounded up, 1.5 giving 2, whenever the round base check passes
 * and the affix is not suspended.
 */
using UnityEngine;

//下一回合Hp恢复
public class RoundHpAffix : RoundAffixBase
{

    public RoundHpAffix()
    {
        this.isTargetSelf = true;
    }


    //触发开始
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (null != this.target && !isSuspend)
        {
            this.target.IncHp(Mathf.CeilToInt(affectVal));
        }

        Debug.Log("RoundHpAffix trigger!");
        return true;
    }


}
