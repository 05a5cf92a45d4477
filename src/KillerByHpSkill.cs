/*
 * Prop that kills a chosen living monster outright. It may target only living, non-immune,
 * non-boss, non-elite monsters off boss floors whose Blood is strictly greater than the hero's.
 */
using UnityEngine;

public class KillerByHpSkill : PropSkillBase {

	public KillerByHpSkill()
    {
        isTargetActive = false;
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied )
        {
            target.ChangeState(ActorState.eDied, true);
            return true;
        }
        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        // Equal Blood does not qualify: 10 against 10 fails.
        if (monster != null && monster.state != ActorState.eDied && !GameData.isBossFloor 
            && monster.monsterLvlType != MonsterLevelType.eBoss && monster.monsterLvlType != MonsterLevelType.eElite && !monster.HasBuffState(ActorBuffState.eAllImmune) && monster.Blood > Hero.getInstance().Blood )
        {
            return true;
        }
        return false;
    }
}
