using System.Collections.Generic;

/// <summary>
/// A floor's odds of blood vials, traps, terrain and auxiliaries on opened cells, and which
/// ones: a main type with its odds, and sub types (comma separated in the table) up to a count.
/// </summary>
public class InteractiveAttribute : DbObjectBase<InteractiveAttribute>
{
    public int floor;
    public float bloodVialProb;
    public float trapProb;
    public float terrainProb;
    public float auxiliaryProb;
    public TrapType mainTrapType;
    public float mainTrapRate;
    public string subTrapTypes;
    public int subTrapAppearNums;
    public TerrainType mainTerrainType;
    public float mainTerrainRate;
    public string subTerrainTypes;
    public int subTerrainAppearNums;
    public AuxiliaryType mainAuxiliaryType;
    public float mainAuxiliaryRate;
    public string subAuxiliaryTypes;
    public int subAuxiliaryAppearNums;
    public List<TrapType> subTrapTypeList = new List<TrapType>();
    public List<TerrainType> subTerrainTypeList = new List<TerrainType>();
    public List<AuxiliaryType> subAuxiliaryTypeList = new List<AuxiliaryType>();

    /// <summary>
    /// The floor's row (or the nearest floor below) with its sub type lists.
    /// </summary>
    public static InteractiveAttribute GetTypeListByFloor(int floor)
    {
        InteractiveAttribute attr = SelectByFloor("floor", null, floor);
        if (attr != null)
        {
            foreach (int type in ParseIds(attr.subTrapTypes))
            {
                attr.subTrapTypeList.Add((TrapType)type);
            }
            foreach (int type in ParseIds(attr.subTerrainTypes))
            {
                attr.subTerrainTypeList.Add((TerrainType)type);
            }
            foreach (int type in ParseIds(attr.subAuxiliaryTypes))
            {
                attr.subAuxiliaryTypeList.Add((AuxiliaryType)type);
            }
        }
        return attr;
    }
}
