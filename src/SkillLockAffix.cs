using UnityEngine;

/// <summary>
/// 技能封印: the hero's skills cannot be cast; the skill bar reads refCount.
/// refCount counts the monsters holding the lock; it is on while any of them lives and can act.
/// </summary>
public class SkillLockAffix : EventAffixBase
{
    public static int refCount;

    /// <summary>
    /// Sets the count, as when a saved scene comes back, and the lock with it.
    /// </summary>
    public static void Flush(int count)
    {
        refCount = count;
        SkillUI.JudgeSkillUIButtonEnabled();
    }

    public SkillLockAffix() : base()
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
