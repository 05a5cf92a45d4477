/// <summary>
/// A blood pickup flying away; flying to the hero (restore) it heals him by the pickup's value.
/// </summary>
public class HpFlyFx : PositionFxBase
{
    public bool restore;

    protected override void EndWork()
    {
        base.EndWork();
        if (restore)
        {
            Hero.getInstance().IncHp(BloodItem.GetVal(true));
        }
    }
}
