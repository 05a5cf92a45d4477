using System.Collections.Generic;

/// <summary>
/// From minFloor on, the odds of a special floor and which ones (sceneIds, comma separated
/// SpecialSceneAttribute ids).
/// </summary>
public class SpecialSceneDistributionAttribute : DbObjectBase<SpecialSceneDistributionAttribute>
{
    public int id;
    public int minFloor;
    public float appearRate;
    public string sceneIds;
    public List<SpecialSceneAttribute> sceneList = new List<SpecialSceneAttribute>();

    /// <summary>
    /// The row with the highest minFloor reached, or null.
    /// </summary>
    public static SpecialSceneDistributionAttribute GetByFloor(int floor)
    {
        List<SpecialSceneDistributionAttribute> list = Select("minFloor <= @p0 ORDER BY minFloor DESC LIMIT 1", floor);
        return list.Count > 0 ? FillScenes(list)[0] : null;
    }

    public static List<SpecialSceneDistributionAttribute> GetRecords(bool isClose)
    {
        List<SpecialSceneDistributionAttribute> list = FillScenes(Select(null));
        DbManagerEx.CloseIf(isClose);
        return list;
    }

    protected static List<SpecialSceneDistributionAttribute> FillScenes(List<SpecialSceneDistributionAttribute> list)
    {
        Dictionary<int, SpecialSceneAttribute> scenes = DbObjectBase<SpecialSceneAttribute>.ReadMap<int>("id");
        foreach (SpecialSceneDistributionAttribute attr in list)
        {
            foreach (int id in ParseIds(attr.sceneIds))
            {
                if (scenes.ContainsKey(id))
                {
                    attr.sceneList.Add(scenes[id]);
                }
            }
        }
        return list;
    }
}
