using UnityEngine;

public class PirateMacheteSkill : PropSkillBase {

	public PirateMacheteSkill()
    {
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied )
        {
            Monster monster = (Monster)target;
            // hpRate of exactly 1 (full HP) is excluded by exact float comparison.
            if (monster.monsterLvlType != MonsterLevelType.eBoss && monster.hpRate != 1)
            {
                // Passes the target's own Blood value to the call.
                monster.SetBeHurted(monster.Blood, false, false);
                return true;
            }
        }
        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        if (monster != null && monster.state != ActorState.eDied 
            && monster.monsterLvlType != MonsterLevelType.eBoss 
            && monster.hpRate!= 1 )
        {
            return true;
        }
        return false;
    }
}
