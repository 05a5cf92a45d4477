/// <summary>
/// 死灵法师: in its rounds, by chance, the monster raises a monster of the floor onto a free opened
/// cell, as a summoned monster, up to attr.targetNum of them (one when the row gives none).
/// </summary>
public class NecromancerAffix : RoundAffixBase
{
    protected int raisedCount;

    public NecromancerAffix() : base()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (!isSuspend && owner.state != ActorState.eDied && raisedCount < UnityEngine.Mathf.Max(1, attr.targetNum)
            && CommonUtils.RollChance(attr.triggerRate))
        {
            Monster monster = MonsterFactory.CreateOnFreeGrid(MonsterFactory.PickMonster());
            if (monster != null)
            {
                monster.monsterLvlType = MonsterLevelType.eSubMonster;
                raisedCount++;
            }
        }
        return true;
    }
}
