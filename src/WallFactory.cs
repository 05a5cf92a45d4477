using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The wall pieces around the current board, by side and corner; GameData swaps them with the
/// scene stack when the scene changes.
/// </summary>
public class WallFactory
{
    public static List<GameObject> topList = new List<GameObject>();
    public static List<GameObject> bottomList = new List<GameObject>();
    public static List<GameObject> leftList = new List<GameObject>();
    public static List<GameObject> rightList = new List<GameObject>();
    public static GameObject leftTop;
    public static GameObject leftBottom;
    public static GameObject rightTop;
    public static GameObject rightBottom;
}
