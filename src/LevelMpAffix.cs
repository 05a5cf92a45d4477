/*
 * Restores Mp to its own actor through IncreaseMP when the level-load base check passes, rounding
 * affectVal up, so 4.2 gives 5.
 */
using UnityEngine;

//每层恢复Mp
public class LevelMpAffix : LevelLoadAffixBase
{
    public LevelMpAffix()
    {
        this.isTargetSelf = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (null != this.target)
        {
            this.target.IncreaseMP(Mathf.CeilToInt(this.affectVal));
        }

        Debug.Log("LevelMpAffix trigger!");
        return true;
    }

}
