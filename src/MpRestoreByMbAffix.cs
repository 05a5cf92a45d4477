using UnityEngine;

/// <summary>
/// 魔力每增加10点，恢复英雄50点魔力效果词条
/// 每有10点魔力，恢复英雄50点魔力
/// 消灭怪物后
/// </summary>
public class MpRestoreByMbAffix : CombatAttackAffixBase
{
    protected int curLvl;

    public MpRestoreByMbAffix():base()
    {
    }

    /// <summary>
    /// Pays for each level risen since the last attack; a drink that empties the bottle lowers curLvl.
    /// </summary>
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        int lvlNow = MagicBltUI.GetMbLevel();
        if (lvlNow > curLvl)
        {
            owner.IncreaseMP((int)affectVal * (lvlNow - curLvl));
        }
        curLvl = lvlNow;

        return true;
    }
}
