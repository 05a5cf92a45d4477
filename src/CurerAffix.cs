/// <summary>
/// 治疗者 (elite): each round, the other living monsters in sight get the rolled share of their life
/// back.
/// </summary>
public class CurerAffix : RoundAffixBase
{
    public CurerAffix() : base()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (!isSuspend && owner.state != ActorState.eDied)
        {
            foreach (Actor monster in GameData.visiableMonsterList)
            {
                if (monster != owner && monster.state != ActorState.eDied)
                {
                    monster.DoModifyHpRate(affectVal);
                }
            }
        }
        return true;
    }
}
