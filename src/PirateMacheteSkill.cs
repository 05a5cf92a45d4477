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
            // bbo of exactly 1 (full HP) is excluded by exact float comparison.
            if (monster.monsterLvlType != MonsterLevelType.eBoss && monster.bbo != 1)
            {
                // Passes the target's own bbn value to the call.
                monster.__n2f0fd1e89b8de1d57292742e(monster.bbn, false, false);
                return true;
            }
        }
        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        if (monster != null && monster.state != ActorState.eDied 
            && monster.monsterLvlType != MonsterLevelType.eBoss 
            && monster.bbo!= 1 )
        {
            return true;
        }
        return false;
    }
}
