/// <summary>
/// Rune-stone drop weights: copper, silver, gold and no drop.
/// </summary>
public class RSAttribute : DbObjectBase<RSAttribute>
{
    public int id;
    public int rsCopperDropBase;
    public int rsSliverDropBase;
    public int rsGoldDropBase;
    public int rsNodropBase;

    public static RSAttribute GetById(int id)
    {
        return SelectOne("id = @p0", id);
    }
}
