using UnityEngine;

/// <summary>
/// Base of the effects that play in place: once CheckEnd holds (by default after lifeTime seconds)
/// EndWork removes the object; subclasses land their effect there.
/// </summary>
public class FxWorkBase : MonoBehaviour
{
    public float lifeTime = 0.5f;
    protected float elapsed;
    protected bool isEnd;

    void Update()
    {
        elapsed += Time.deltaTime;
        if (!isEnd && CheckEnd())
        {
            isEnd = true;
            EndWork();
        }
    }

    protected virtual bool CheckEnd()
    {
        return elapsed >= lifeTime;
    }

    protected virtual void EndWork()
    {
        Destroy(gameObject);
    }
}
