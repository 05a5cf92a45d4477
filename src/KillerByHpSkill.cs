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
            target.__n084fed08b978af4d7d196a74(ActorState.eDied, true);
            return true;
        }
        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        if (monster != null && monster.state != ActorState.eDied && !GameData.isBossFloor 
            && monster.monsterLvlType != MonsterLevelType.eBoss && monster.monsterLvlType != MonsterLevelType.eElite && !monster.bda(ActorBuffState.eAllImmune) && monster.bbn > Hero.getInstance().bbn )
        {
            return true;
        }
        return false;
    }
}
