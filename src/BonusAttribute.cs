/// <summary>
/// One reward line of the dungeon reward tooltip.
/// </summary>
public class BonusAttribute
{
    public BonusType type;
    public int val;
}
