/*
 * Prop that kills a chosen living monster outright. CheckSkillCanEffectMonster limits it to
 * living, non-immune, non-boss, non-elite monsters off boss floors whose attack exceeds the hero's
 * Blood.
 */
using UnityEngine;

public class KillerByAtkSkill : PropSkillBase {

	public KillerByAtkSkill()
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
        // Example: a monster with attack 12 qualifies against a hero at 10 Blood but not at 12.
        if (monster != null && monster.state != ActorState.eDied && !GameData.isBossFloor 
            && monster.monsterLvlType != MonsterLevelType.eBoss && monster.monsterLvlType != MonsterLevelType.eElite && !monster.HasBuffState(ActorBuffState.eAllImmune) && monster.GetAttackValue(EquipSlot.eUnknow) > Hero.getInstance().Blood )
        {
            return true;
        }
        return false;
    }
}
