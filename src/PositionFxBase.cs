using UnityEngine;

/// <summary>
/// Base of the effects that fly from StartPos to EndPos (local positions) in duration seconds once
/// StartAnimation is called; at the end EndWork removes the object and subclasses land their effect.
/// </summary>
public class PositionFxBase : MonoBehaviour
{
    public Vector3 StartPos;
    public Vector3 EndPos;
    [HideInInspector] public Actor Target;
    public float duration = 0.5f;
    protected float elapsed = -1f;

    public virtual void StartAnimation()
    {
        elapsed = 0f;
        transform.localPosition = StartPos;
    }

    void Update()
    {
        if (elapsed < 0f)
        {
            return;
        }
        elapsed += Time.deltaTime;
        float t = Mathf.Clamp01(elapsed / duration);
        transform.localPosition = GetPosition(t);
        if (t >= 1f)
        {
            elapsed = -1f;
            EndWork();
        }
    }

    protected virtual Vector3 GetPosition(float t)
    {
        return Vector3.Lerp(StartPos, EndPos, t);
    }

    protected virtual void EndWork()
    {
        Destroy(gameObject);
    }
}
