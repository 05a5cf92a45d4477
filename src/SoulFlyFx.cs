/// <summary>
/// Souls flying away; flying to the soul gauge (restore) they fill it by soul.
/// </summary>
public class SoulFlyFx : PositionFxBase
{
    public int soul;
    public bool restore;

    protected override void EndWork()
    {
        base.EndWork();
        if (restore)
        {
            MagicBltUI.IncreaseVal(soul);
        }
    }
}
