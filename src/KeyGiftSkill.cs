/*
 * Prop that sets isHasKey on a living Monster target and then changes its state to eDied.
 * CheckSkillCanEffectMonster limits targets to living monsters without eAllImmune that are neither
 * boss nor elite, and only off boss floors.
 */
using UnityEngine;

public class KeyGiftSkill : PropSkillBase {

	public KeyGiftSkill()
    {
        isTargetActive = false;
    }

    public override bool DoWork()
    {
        base.DoWork();
        // The cast assumes a Monster target.
        Monster monster = (Monster )this.target;
        if (monster != null && monster.state != ActorState.eDied)
        {
            monster.isHasKey = true;
            monster.ChangeState(ActorState.eDied, true);
            return true;
        }
        // Dead targets leave the key flag untouched.
        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        if (monster != null && monster.state != ActorState.eDied 
            && !GameData.isBossFloor && monster.monsterLvlType != MonsterLevelType.eBoss 
            && monster.monsterLvlType != MonsterLevelType.eElite 
            && !monster.HasBuffState(ActorBuffState.eAllImmune))
        {
            return true;
        }
        return false;
    }
}
