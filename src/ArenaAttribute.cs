/// <summary>
/// The arena levels; GetTotalNum is the highest one.
/// </summary>
public class ArenaAttribute : DbObjectBase<ArenaAttribute>
{
    public int id;
    public int level;
    public int monsterNum;

    public static int GetTotalNum()
    {
        return System.Convert.ToInt32(DbManagerEx.GetInstance().Scalar("SELECT COUNT(*) FROM ArenaAttribute"));
    }
}
