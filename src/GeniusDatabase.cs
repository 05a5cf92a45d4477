/// <summary>
/// Talents are bought with genius points; ow resets the points the user's heroes hold.
/// </summary>
public class GeniusDatabase
{
    public static void ow()
    {
        DbManagerEx.GetInstance().Execute("UPDATE UserHero SET geniusPoints = 0");
    }
}
