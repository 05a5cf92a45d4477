/// <summary>
/// 生命共享 (elite): the holder shares life with the monsters in sight that share it too: each blow
/// it takes, each of them gives it the rolled share of its own life.
/// </summary>
public class ShareHpAffix : CombatBeAttackAffixBase
{
    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        ((MonsterBase)owner).isShareHp = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (owner.state == ActorState.eDied)
        {
            return true;
        }
        foreach (MonsterBase monster in GameData.visiableMonsterList)
        {
            if (monster != owner && monster.isShareHp && monster.state != ActorState.eDied)
            {
                owner.IncHp(monster.DecHp(affectVal));
            }
        }
        return true;
    }
}
