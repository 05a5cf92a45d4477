/// <summary>
/// A tip shown once on a floor; isShowed is kept across versions.
/// </summary>
public class HintAttribute : DbObjectBase<HintAttribute>
{
    public int id;
    public int floor;
    public string detail;
    public bool isEntryShow;
    public bool isShowed;

    public void UpdateShowState(bool showed)
    {
        isShowed = showed;
        UpdateRow("id", "isShowed");
    }

    /// <summary>
    /// The floor's tip not shown yet, or null.
    /// </summary>
    public static HintAttribute GetByLevel(int floor)
    {
        return SelectOne("floor = @p0 AND isShowed = 0", floor);
    }

    public static void ResetAllState()
    {
        Execute("UPDATE HintAttribute SET isShowed = 0");
    }
}
