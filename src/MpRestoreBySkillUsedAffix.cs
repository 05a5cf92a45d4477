/*
 * Event affix that, after a successful base step, grants the owner affectVal mana, truncated to
 * int, at most once per call when a skill in the owner's release list is released.
 */
using UnityEngine;

/// <summary>
/// 技能施放回蓝词条
/// 当局内第X次施放言术，恢复自身X点额外的魔力
/// 关卡加载刷新
/// </summary>
public class MpRestoreBySkillUsedAffix : EventAffixBase
{
    public MpRestoreBySkillUsedAffix():base()
    {

    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        for (int i = 0; i < owner.skillReleaseStateList.Count; ++i )
        {
            // A roll is made for each released entry until one passes, so more released skills
            // raise the chance of the single grant.
            if (owner.skillReleaseStateList[i] == SkillReleaseState.eRelease
                && CommonUtils.RollChance(attr.triggerRate))
            {
                owner.IncreaseMP((int)affectVal);
                break;
            }
        }

        return true;
    }
}
