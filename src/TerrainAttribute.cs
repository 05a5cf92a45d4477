using System.Collections.Generic;

/// <summary>
/// A terrain and how many of it a floor may hold.
/// </summary>
public class TerrainAttribute : DbObjectBase<TerrainAttribute>
{
    public TerrainType type;
    public string name;
    public int appearNums;

    public static Dictionary<TerrainType, TerrainAttribute> GetTerrainMap()
    {
        return ReadMap<TerrainType>("type");
    }
}
