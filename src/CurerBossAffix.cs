/// <summary>
/// 治疗首领: each round, the boss of the floor gets the rolled share of its life back.
/// </summary>
public class CurerBossAffix : RoundAffixBase
{
    public CurerBossAffix() : base()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        Monster boss = GameData.GetBossMonster();
        if (!isSuspend && owner.state != ActorState.eDied && boss != null && boss != owner && boss.state != ActorState.eDied)
        {
            boss.DoModifyHpRate(affectVal);
        }
        return true;
    }
}
