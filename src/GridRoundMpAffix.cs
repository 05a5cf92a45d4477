/*
 * Self-targeted turn-over affix that, after a successful base step, a passed triggerRate roll and
 * while not suspended, plays a mana-restore effect starting at the tile just turned over, held in
 * the static sMaskGridTarget.
 */
using UnityEngine;

/// <summary>
/// 格子回合结束增加魔法值效果词条
/// 翻块后，有50%概率为随机活着的怪物增加8-10的魔法值（ 如果怪物都死了，就为自己补魔法 ）
/// </summary>
public class GridRoundMpAffix : GridTurnOverAffixBase 
{
    public GridRoundMpAffix()
        : base()
    {
        isTargetSelf = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (target != null
            && CommonUtils.RollChance(attr.triggerRate)
            && !isSuspend)
        {
            // The effect goes to the monster from GetMpRestoreLockHolder; with none returned it
            // goes to the hero's body position instead, with the last flag set to true.
            Monster monster = GameData.GetMpRestoreLockHolder(null);

            if (monster == null)
            {
                SkillFxManager.PlayRestoreMp(GridTurnOverAffixBase.sMaskGridTarget.transform.localPosition, SkillFxManager.GetHeroBodyPos(Hero.getInstance()), true);
            }
            else
            {
                SkillFxManager.PlayRestoreMp(GridTurnOverAffixBase.sMaskGridTarget.transform.localPosition, monster.transform.localPosition, false);
            }                
        }

        UnityEngine.Debug.Log("GridRoundMpAffix " + "trigger!");

        return true;
    }
}
