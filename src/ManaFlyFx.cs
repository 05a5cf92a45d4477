/// <summary>
/// Mana flying away; flying to the hero (isAddMp) it gives him mpVal MP.
/// </summary>
public class ManaFlyFx : PositionFxBase
{
    public bool isAddMp;
    public int mpVal = 1;

    protected override void EndWork()
    {
        base.EndWork();
        if (isAddMp)
        {
            Hero.getInstance().IncreaseMagicVal(mpVal);
        }
    }
}
