/// <summary>
/// 分裂: once, in one of its rounds, by chance, the monster copies itself onto a free opened cell;
/// the copy is a summoned monster of the same kind.
/// </summary>
public class MakeMonstersAffix : RoundAffixBase
{
    public MakeMonstersAffix() : base()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        MonsterAttrClone self;
        if (!isUsed && !isSuspend && owner.state != ActorState.eDied && CommonUtils.RollChance(attr.triggerRate)
            && GameData.monsterCloneMap.TryGetValue(owner.id, out self))
        {
            isUsed = true;
            Monster copy = MonsterFactory.CreateOnFreeGrid(self);
            if (copy != null)
            {
                copy.monsterLvlType = MonsterLevelType.eSubMonster;
            }
        }
        return true;
    }
}
