/// <summary>
/// 召唤者: the first blow it takes makes the monster call one monster of the floor to a free opened
/// cell, as a summoned monster.
/// </summary>
public class CallerAffix : CombatBeAttackAffixBase
{
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (!isUsed && owner.state != ActorState.eDied)
        {
            isUsed = true;
            Monster monster = MonsterFactory.CreateOnFreeGrid(MonsterFactory.PickMonster());
            if (monster != null)
            {
                monster.monsterLvlType = MonsterLevelType.eSubMonster;
            }
        }
        return true;
    }
}
