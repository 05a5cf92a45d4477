/// <summary>
/// 重生: the first time it dies, by chance, the monster comes back with the rolled share of its life.
/// </summary>
public class RebirthAffix : DiedAffixBase
{
    public RebirthAffix() : base()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (!isUsed && owner.state == ActorState.eDied && CommonUtils.RollChance(attr.triggerRate))
        {
            isUsed = true;
            owner.SetBlood(affectVal);
        }
        return true;
    }
}
