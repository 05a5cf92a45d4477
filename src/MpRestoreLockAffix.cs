using UnityEngine;

/// <summary>
/// 魔力回复封印: mana from kills flies to the holder instead of the hero
/// (GameData.GetHpDependMonster finds it in the event list).
/// refCount counts the monsters holding the lock; it is on while any of them lives and can act.
/// </summary>
public class MpRestoreLockAffix : EventAffixBase
{
    public static int refCount;

    /// <summary>
    /// Sets the count, as when a saved scene comes back.
    /// </summary>
    public static void Flush(int count)
    {
        refCount = count;
    }

    public MpRestoreLockAffix() : base()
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
            Flush(refCount + 1);
        }
    }

    public override void Suspend()
    {
        base.Suspend();
        if (isUsed)
        {
            isUsed = false;
            Flush(Mathf.Max(0, refCount - 1));
        }
    }

    protected override void UnInit()
    {
        Suspend();
        owner.diedAffixList.Remove(this);
        base.UnInit();
    }
}
