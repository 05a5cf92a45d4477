/// <summary>
/// 攻击光环Ex: each round of a holder, the other living monsters in sight attack harder by the
/// rolled rate, for at most attr.round rounds on a floor, all holders together. Reset starts the
/// count for a new floor.
/// </summary>
public class AtkAuraExAffix : RoundAffixBase
{
    protected static int stepCount;

    public static void Reset()
    {
        stepCount = 0;
    }

    public AtkAuraExAffix() : base()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (isSuspend || owner.state == ActorState.eDied || stepCount >= attr.round)
        {
            return true;
        }
        stepCount++;
        foreach (Actor monster in GameData.visiableMonsterList)
        {
            if (monster != owner && monster.state != ActorState.eDied)
            {
                BaseAttribute baseAttr = new BaseAttribute();
                baseAttr.extAttr.atkRate = affectVal;
                monster.AddAttrBase(baseAttr, true);
            }
        }
        return true;
    }
}
