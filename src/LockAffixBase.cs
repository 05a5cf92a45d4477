using UnityEngine;

/// <summary>
/// A monster's lock on something of the hero's. refCount counts the monsters holding one lock (T);
/// it is on while any of them lives and can act.
/// </summary>
public abstract class LockAffixBase<T> : EventAffixBase
{
    public static int refCount;

    protected LockAffixBase() : base()
    {
        isClearByLevel = true;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        // Listed with the died affixes too, so that the holder's death lets it go
        // (EventAffixBase.AutoWork).
        owner.diedAffixList.Add(this);
        Resume();
    }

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

    protected override void UnInit()
    {
        Suspend();
        owner.diedAffixList.Remove(this);
        base.UnInit();
    }

    // Sets the holders' count and the lock with it: the class's Flush.
    protected abstract void Lock(int count);
}
