using System.Collections.Generic;

/// <summary>
/// How often a monster appears on a floor (weight against the floor's other rows).
/// </summary>
public class MonsterDistributionAttribute : DbObjectBase<MonsterDistributionAttribute>
{
    public int id;
    public int floor;
    public int monsterId;
    public int weight;

    /// <summary>
    /// Fills GameData.distributionMap (by monster id) with the rows of the floor, or of the
    /// nearest floor below it that has rows.
    /// </summary>
    public static Dictionary<int, MonsterDistributionAttribute> GetByLevel(int floor)
    {
        MonsterDistributionAttribute nearest = SelectByFloor("floor", null, floor);
        GameData.distributionMap = new Dictionary<int, MonsterDistributionAttribute>();
        if (nearest != null)
        {
            foreach (MonsterDistributionAttribute attr in Select("floor = @p0", nearest.floor))
            {
                GameData.distributionMap[attr.monsterId] = attr;
            }
        }
        return GameData.distributionMap;
    }
}
