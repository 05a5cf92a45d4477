/// <summary>
/// 重生Ex (elite): each time it dies, by chance, the monster comes back, with the rolled share of its
/// life the first time and half the share before each time after.
/// </summary>
public class RebirthExAffix : DiedAffixBase
{
    protected int divisor = 1;

    public RebirthExAffix() : base()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (owner.state == ActorState.eDied && CommonUtils.RollChance(attr.triggerRate))
        {
            owner.SetBlood(affectVal / divisor);
            divisor *= 2;
        }
        return true;
    }
}
