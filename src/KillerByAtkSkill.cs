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
            target.__n084fed08b978af4d7d196a74(ActorState.eDied, true);
            return true;
        }
        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        if (monster != null && monster.state != ActorState.eDied && !GameData.isBossFloor 
            && monster.monsterLvlType != MonsterLevelType.eBoss && monster.monsterLvlType != MonsterLevelType.eElite && !monster.bda(ActorBuffState.eAllImmune) && monster.hl(EquipSlot.eUnknow) > Hero.getInstance().bbn )
        {
            return true;
        }
        return false;
    }
}
