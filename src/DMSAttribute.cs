/// <summary>
/// A floor's dungeon-master settings: weight bounds between the low, middle and high levels,
/// how many monsters and props may appear, and drop odds.
/// </summary>
public class DMSAttribute : DbObjectBase<DMSAttribute>
{
    public int floor;
    public int heroL2M;
    public int heroM2H;
    public int sceneL2M;
    public int sceneM2H;
    public int generalMonsterMax;
    public int remoteMonsterMax;
    public int eliteMonsterMax;
    public int propMax;
    public float keyProb;
    public float manaDropProb;
    public float godProb;

    /// <summary>
    /// The floor's row, or that of the nearest floor below it.
    /// </summary>
    public static DMSAttribute GetByLevel(int floor)
    {
        return SelectByFloor("floor", null, floor);
    }
}
