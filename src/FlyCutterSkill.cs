/*
 * Prop that acts only on a living, ranged (eRemote) Monster that is not a boss, showing a knife
 * effect on it through SkillFxManager. DoWork returns false when the target does not qualify.
 */
using UnityEngine;

public class FlyCutterSkill : PropSkillBase {

	public FlyCutterSkill()
    {
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied )
        {
            Monster monster = (Monster)target;
            // Melee monsters and bosses fall through to false.
            if (monster.rangeMode == AttackRange.eRemote && monster.monsterLvlType != MonsterLevelType.eBoss)
            {
                SkillFxManager.ShowMonsterKnifeFx(monster);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Unlike DoWork, this does not exclude bosses; it blocks every target while GameData.isBossFloor is
    /// set.
    /// </summary>
    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        if (monster != null && monster.state != ActorState.eDied 
            && monster.rangeMode == AttackRange.eRemote
            && !GameData.isBossFloor)
        {
            return true;
        }
        return false;
    }
}
