/*
 * Deals a share of a non-boss monster's maximum HP as player damage. CheckSkillCanEffectMonster
 * mirrors the null, alive and non-boss rules that DoWork enforces.
 */
using UnityEngine;

public class ScalpelSkill : PropSkillBase
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public ScalpelSkill()
    {
 
    }

    public override bool DoWork()
    {
        base.DoWork();
        if(target != null && target.state != ActorState.eDied)
        {
            // Direct cast, so a target that is not a Monster would throw here.
            Monster monster = (Monster)target;
            if(monster.monsterLvlType != MonsterLevelType.eBoss)
            {
                // Set before HurtMe, so the forced-hurt debuff is already on the monster when the
                // damage is applied.
                monster.SetDebuffState(ActorDebuffState.eForceBeHurted, true);
                // Damage rounds up: MaxHp 45 with effectVal 0.3 gives 13.5, so 14 damage.
                monster.HurtMe(Mathf.CeilToInt(monster.MaxHp * attr.effectVal), PetBlood.ePlayer, false);
                return true;
            }
        }
        // A missing, dead or boss target takes no damage and the skill reports false.
        return false;
    }


    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return (monster != null) && monster.state != ActorState.eDied && (monster.monsterLvlType != MonsterLevelType.eBoss);
    }
}
