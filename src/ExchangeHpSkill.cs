using UnityEngine;

public class ExchangeHpSkill : PropSkillBase {

	public ExchangeHpSkill()
    {
    }

    /// <summary>
    /// DoWork does no swapping itself; the exchange is done through Exchange with two monsters.
    /// </summary>
    public override bool DoWork()
    {
        base.DoWork();
        return true;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        if (monster!=null && monster.state!= ActorState.eDied && !GameData.isBossFloor 
            && monster.monsterLvlType != MonsterLevelType.eBoss 
            && monster.monsterLvlType != MonsterLevelType.eElite 
            && !monster.HasBuffState(ActorBuffState.eAllImmune))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Moves the difference so the two Blood values trade places. Example: 9 and 4 give 5, so the
    /// first loses 5 and the second gains 5.
    /// </summary>
    public void Exchange(Monster monster1, Monster monster2)
    {
        int temp = monster1.Blood - monster2.Blood;
        if (temp >0)
        {
            monster1.GetInjured(temp);
            monster2.IncHp(temp);
        }else if (temp <0)
        {
            monster1.IncHp(-temp);
            monster2.GetInjured(-temp);
        }
    }
}
