using UnityEngine;

/// <summary>
/// The walk tip over the hero after a floor starts: it follows the target as its child and goes
/// after the given time.
/// </summary>
public class FloorWalkTipsAssistant
{
    public static void ShowFollowingDistance(int distance, Transform target, float time)
    {
        GameObject tip = new GameObject("floor_walk_tip");
        tip.transform.parent = target;
        tip.transform.localPosition = new Vector3(0, distance, 0);
        Object.Destroy(tip, time);
    }
}
