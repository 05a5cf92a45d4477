using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows an icon in the hero's buff grid for each buff a skill or affix turns on.
/// </summary>
public class BuffManagerBase
{
    private static BuffManagerBase instance;
    private Dictionary<ActorBuffState, GameObject> iconMap = new Dictionary<ActorBuffState, GameObject>();

    public static BuffManagerBase GetInstance()
    {
        if (instance == null)
        {
            instance = new BuffManagerBase();
        }
        return instance;
    }

    /// <summary>
    /// count 1 shows the buff's icon, 0 takes it away.
    /// </summary>
    public void setBuff(ActorBuffState type, int count)
    {
        GameObject icon;
        bool isShown = iconMap.TryGetValue(type, out icon);
        Hero hero = Hero.getInstance();
        if (count > 0 && !isShown && hero != null)
        {
            icon = Object.Instantiate(hero.buffIconBase) as GameObject;
            icon.transform.parent = hero.buffGrid.transform;
            icon.transform.localScale = Vector3.one;
            icon.name = type.ToString();
            icon.SetActive(true);
            iconMap[type] = icon;
        }
        else if (count <= 0 && isShown)
        {
            NGUITools.Destroy(icon);
            iconMap.Remove(type);
        }
    }

    public void Clear()
    {
        foreach (GameObject icon in iconMap.Values)
        {
            NGUITools.Destroy(icon);
        }
        iconMap.Clear();
    }
}
