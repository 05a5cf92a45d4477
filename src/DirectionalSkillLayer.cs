using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The layer (battleLayer21) that shows which targets the player may pick for a pending prop or
/// skill: BeginDirection marks each target on the given layer, EndDirection clears the marks.
/// </summary>
public class DirectionalSkillLayer : MonoBehaviour
{
    protected DirectionLayerSkillType curType = DirectionLayerSkillType.eNone;
    protected List<GameObject> markList = new List<GameObject>();

    public void BeginDirection<T>(List<T> targets, string layerName, DirectionLayerSkillType type) where T : Component
    {
        EndDirection();
        curType = type;
        Transform layer = GameData.GetCurrentTarget(layerName).transform;
        foreach (T target in targets)
        {
            GameObject mark = Instantiate(Resources.Load(GameData.GetBattlePath("direction_mark"))) as GameObject;
            mark.name = "direction_" + target.name;
            mark.transform.parent = layer;
            mark.transform.localPosition = target.transform.localPosition;
            mark.transform.localScale = Vector3.one;
            markList.Add(mark);
        }
    }

    public void EndDirection()
    {
        foreach (GameObject mark in markList)
        {
            Destroy(mark);
        }
        markList.Clear();
        curType = DirectionLayerSkillType.eNone;
    }

    public DirectionLayerSkillType GetCurrentType()
    {
        return curType;
    }

    public bool IsSkillLayerActiving()
    {
        return curType != DirectionLayerSkillType.eNone;
    }
}
