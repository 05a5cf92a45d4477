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
    /// Pays only when the level rises by exactly one since the last payment. A jump of two or more
    /// pays nothing and does not update curLvl.
    /// </summary>
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        int lvlNow = MagicBltUI.GetMbLevel();
        if (lvlNow - curLvl == 1)
        {
            owner.DoModifyMp((int)affectVal);
            curLvl = lvlNow;
        }

        return true;
    }
}
