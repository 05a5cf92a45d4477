/// <summary>
/// Coins flying to the gold counter, where the hero gets them (with his coin bonus if isPlusBonus).
/// </summary>
public class MoneyFlyFx : PositionFxBase
{
    public int coinNum;
    public bool isPlusBonus = true;

    protected override void EndWork()
    {
        base.EndWork();
        Hero.getInstance().ChangeProperty(coinNum, isPlusBonus);
    }
}
