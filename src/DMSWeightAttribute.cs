using System.Collections.Generic;

/// <summary>
/// How much a thing weighs in the dungeon master's sums: base + factor * count, at most maxVal.
/// </summary>
public class DMSWeightAttribute : DbObjectBase<DMSWeightAttribute>
{
    protected static Dictionary<DMSWeightType, DMSWeightAttribute> map;

    public DMSWeightType type;
    public float baseVal;
    public float factor;
    public float maxVal;

    /// <summary>
    /// Every weight by type, read on first use (DataFactory.ReloadDMSWeights reads it again).
    /// </summary>
    public static Dictionary<DMSWeightType, DMSWeightAttribute> weightMap
    {
        get
        {
            if (map == null)
            {
                map = ReadMap<DMSWeightType>("type");
            }
            return map;
        }
        set { map = value; }
    }

    public int CalculateWeight(float count)
    {
        return UnityEngine.Mathf.FloorToInt(UnityEngine.Mathf.Min(maxVal, baseVal + factor * count));
    }
}
