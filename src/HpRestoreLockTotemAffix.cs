/// <summary>
/// 回复图腾: each round of the hero on the totem's floor, while it stands, the hero gets 5% of
/// its life back. The temple gives the totem no values (0 to 0), so it brings its own.
/// </summary>
public class HpRestoreLockTotemAffix : RoundAffixBase
{
    protected int floor;

    public HpRestoreLockTotemAffix() : base()
    {
        floor = GameData.curLvlPoint;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (!isSuspend && floor == GameData.curLvlPoint && owner.state != ActorState.eDied)
        {
            owner.DoModifyHpRate(0.05f);
        }
        return true;
    }
}
