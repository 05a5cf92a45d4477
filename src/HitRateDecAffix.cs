using UnityEngine;

/// <summary>
/// 命中降低: while a holder lives and can act, the hero hits less often (hit rate).
/// refCount counts the holders: only the first takes its value from the hero, and only the last
/// one to die (or be suspended) gives it back.
/// </summary>
public class HitRateDecAffix : HeroAuraAffixBase<HitRateDecAffix>
{
    /// <summary>
    /// Sets the count, as when a saved scene comes back; at 0 the hero gets the hit rate back.
    /// </summary>
    public static void Flush(int count)
    {
        refCount = Mathf.Max(0, count);
        if (refCount == 0 && auraVal != 0f)
        {
            SetHitRate(auraVal);
            auraVal = 0f;
        }
    }

    protected override void SetEffect(float val)
    {
        SetHitRate(val);
    }

    protected static void SetHitRate(float val)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.hitRate = val;
        Hero.getInstance().SetTempAttribute(attr, true);
    }
}
