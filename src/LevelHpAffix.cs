/*
 * Heals its own actor when the level-load base check passes, by affectVal rounded up, so 4.2
 * restores 5 Hp.
 */
using UnityEngine;

//每层恢复Hp
public class LevelHpAffix : LevelLoadAffixBase
{
    public LevelHpAffix()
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
            this.target.IncHp(Mathf.CeilToInt(this.affectVal));
        }

        Debug.Log("LevelHpAffix trigger!");
        return true;
    }

}
