using UnityEngine;

/// <summary>
/// Flies its object along an arc (bent the other way with isInverse). On arrival it sends
/// OnCurveEnd to the object, where the effect beside it lands its hit, and removes the object.
/// </summary>
public class CurveAnimation : PositionFxBase
{
    public bool isInverse;
    public float curveRate = 0.3f;  // arc height against the distance

    protected override Vector3 GetPosition(float t)
    {
        Vector3 line = EndPos - StartPos;
        Vector3 side = new Vector3(-line.y, line.x, 0f) * (isInverse ? -curveRate : curveRate);
        return Vector3.Lerp(StartPos, EndPos, t) + side * (4f * t * (1f - t));
    }

    protected override void EndWork()
    {
        SendMessage("OnCurveEnd", SendMessageOptions.DontRequireReceiver);
        base.EndWork();
    }
}
