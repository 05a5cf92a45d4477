using UnityEngine;

/// <summary>
/// 命中降低: while a holder lives and can act, the hero hits less often (hit rate).
/// refCount counts the holders: only the first takes its value from the hero, and only the last
/// one to die (or be suspended) gives it back.
/// </summary>
public class HitRateDecAffix : HeldAffixBase
{
    public static int refCount;
    protected static float auraVal;

    public static void Reset()
    {
        refCount = 0;
        auraVal = 0f;
    }

    /// <summary>
    /// Sets the count, as when a saved scene comes back; at 0 the hero gets the hit rate back.
    /// </summary>
    public static void Flush(int count)
    {
        refCount = Mathf.Max(0, count);
        if (refCount == 0 && auraVal != 0f)
        {
            SetEffect(auraVal);
            auraVal = 0f;
        }
    }

    public override void Resume()
    {
        base.Resume();
        if (isUsed)
        {
            return;
        }
        isUsed = true;
        if (refCount++ <= 0)
        {
            auraVal = affectVal;
            SetEffect(-auraVal);
        }
    }

    public override void Suspend()
    {
        base.Suspend();
        if (isUsed)
        {
            isUsed = false;
            Flush(refCount - 1);
        }
    }

    protected static void SetEffect(float val)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.hitRate = val;
        Hero.getInstance().SetTempAttribute(attr, true);
    }
}
