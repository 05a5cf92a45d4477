using UnityEngine;

/// <summary>
/// A monster's lock on something of the hero's. refCount counts the monsters holding one lock (T);
/// it is on while any of them lives and can act.
/// </summary>
public abstract class LockAffixBase<T> : HeldAffixBase
{
    public static int refCount;

    public override void Resume()
    {
        base.Resume();
        if (!isUsed)
        {
            isUsed = true;
            Lock(refCount + 1);
        }
    }

    public override void Suspend()
    {
        base.Suspend();
        if (isUsed)
        {
            isUsed = false;
            Lock(Mathf.Max(0, refCount - 1));
        }
    }

    // Sets the holders' count and the lock with it: the class's Flush.
    protected abstract void Lock(int count);
}
