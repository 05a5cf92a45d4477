/*
 * Prop that acts on a living, non-boss Monster target: it sets the eForceBeHurted debuff and shows
 * a sword hit effect. CheckSkillCanEffectMonster applies the same living and non-boss test when
 * targets are chosen.
 */
using UnityEngine;

public class ExcaliburSkill : PropSkillBase {

	public ExcaliburSkill()
    {
        
    }



    public override bool DoWork()
    {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied)
        {
            Monster monster = (Monster)target;
            if (monster.monsterLvlType!= MonsterLevelType.eBoss)
            {
                monster.SetDebuffState(ActorDebuffState.eForceBeHurted, true);
                SkillFxManager.ShowSwordHitFx(monster);
                return true;
            }
        }
        // False when nothing was applied, including for bosses.
        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        if (monster != null && monster.state != ActorState.eDied  && monster.monsterLvlType != MonsterLevelType.eBoss )
        {
            return true;
        }
        return false;
    }
}
