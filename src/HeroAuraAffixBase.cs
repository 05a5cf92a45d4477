/// <summary>
/// A monster's aura against the hero: while a holder lives and can act, the hero has less of a value.
/// refCount counts the holders of one aura (T): only the first takes its value from the hero, and only
/// the last one to die (or be suspended) gives it back.
/// </summary>
public abstract class HeroAuraAffixBase<T> : HeldAffixBase
{
    public static int refCount;
    protected static float auraVal;

    public static void Reset()
    {
        refCount = 0;
        auraVal = 0f;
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
            if (--refCount <= 0)
            {
                refCount = 0;
                SetEffect(auraVal);
                auraVal = 0f;
            }
        }
    }

    // Takes (a negative value) from the hero or gives back.
    protected abstract void SetEffect(float val);
}
