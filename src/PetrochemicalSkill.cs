/*
 * Single-target prop that petrifies a living, non-boss Monster without eAllImmune. It updates the
 * target's grid cell, reports it to RandomTask, stops its skills, erases its affix entities, then
 * hides its domain marker.
 */
using UnityEngine;

public class PetrochemicalSkill : PropSkillBase
{
    public PetrochemicalSkill()
    {
        isTargetActive = false;
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied && ((Monster)target).monsterLvlType != MonsterLevelType.eBoss
            && !target.HasBuffState(ActorBuffState.eAllImmune))
        {
            target.SetDebuffState(ActorDebuffState.ePetrochemical, true);
            GridWork.UpdateGridActor((int)target.matrixPos.x, (int)target.matrixPos.y, true, false, false);
            RandomTask.SendMonsterPetrochemical((MonsterBase)target);
            target.StopAllSkills();
            target.EraseAllAffixEnt();
            Monster monster = target as Monster;
            if (monster != null)
            {
                monster.ShowDomainMarker(false);
            }
            return true;
        }
        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        // Target selection also excludes key holders and boss floors. The boss type check sits
        // only in DoWork, where a boss yields false.
        if (monster != null && monster.state != ActorState.eDied
            && !GameData.isBossFloor && !monster.isHasKey
            && !monster.HasBuffState(ActorBuffState.eAllImmune))
        {
            return true;
        }
        return false;
    }
}
