using System.Collections.Generic;

/// <summary>
/// Talents are bought with genius points; ResetGeniusPoints clears those the user's heroes hold.
/// </summary>
public class GeniusDatabase
{
    /// <summary>
    /// The talents on offer (table Genius): id is the GeniusAffixType, the values drive its affix.
    /// </summary>
    public static List<AffixBaseAttribute> GetGeniusList()
    {
        return DbObjectBase<AffixBaseAttribute>.Query("SELECT * FROM Genius ORDER BY id");
    }

    public static void ResetGeniusPoints()
    {
        DbManagerEx.GetInstance().Execute("UPDATE UserHero SET geniusPoints = 0");
    }
}
