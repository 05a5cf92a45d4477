/*
 * Kills the target outright, adds the skill's effect value to MagicBltUI and plays a pickup effect
 * at the target's position. The monster filter is narrower than DoWork's own check: it also
 * excludes bosses, elites, all-immune monsters and night battles.
 */
using UnityEngine;

public class SoulHarvestSkill : PropSkillBase
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public SoulHarvestSkill()
    {
        isTargetActive = false;
    }

    public override bool DoWork()
    {
        base.DoWork();
        if(target != null && target.state != ActorState.eDied)
        {
            target.UpdateState(ActorState.eDied);
            
            // effectVal is truncated to an int, so 2.7 adds 2.
            MagicBltUI.IncreaseVal((int)attr.effectVal);
            SkillFxManager.PlayGetMagicFx(target.transform.localPosition);

            return true;
        }
        return false;
    }


    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return (monster != null) && monster.state != ActorState.eDied && 
            !GameData.isNightBattle && 
            (monster.monsterLvlType != MonsterLevelType.eBoss) && 
            (monster.monsterLvlType != MonsterLevelType.eElite) &&
            !monster.HasBuffState(ActorBuffState.eAllImmune);
    }
}
