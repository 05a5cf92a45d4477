using System.Collections;

/// <summary>
/// A temple's blessing: its kind, texts, art and how many rounds it lasts.
/// </summary>
public class TempleAttribute : DbObjectBase<TempleAttribute>
{
    public int id;
    public TempleType type;
    public string name;
    public string detail;
    public int round;
    public string spriteName;

    /// <summary>
    /// Every temple by its TempleType (the map a Temple picks from).
    /// </summary>
    public static Hashtable GetTempleMap()
    {
        return new Hashtable(ReadMap<TempleType>("type"));
    }
}
