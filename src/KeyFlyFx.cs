/// <summary>
/// Keys flying to the key counter, where the hero gets them.
/// </summary>
public class KeyFlyFx : PositionFxBase
{
    public int keyNum;

    protected override void EndWork()
    {
        base.EndWork();
        GameData.keyCount += keyNum;
    }
}
