using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A monster's aura whose every holder gives its own value to the monsters it reaches, and takes it
/// back when it dies or is suspended.
/// </summary>
public abstract class HolderAuraAffixBase : EventAffixBase
{
    protected List<Actor> affectedList = new List<Actor>();

    protected HolderAuraAffixBase() : base()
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
        if (isUsed)
        {
            return;
        }
        isUsed = true;
        foreach (Actor monster in Targets())
        {
            Give(monster);
        }
    }

    public override void Suspend()
    {
        base.Suspend();
        if (!isUsed)
        {
            return;
        }
        isUsed = false;
        foreach (Actor actor in affectedList)
        {
            SetEffect(actor, -affectVal);
        }
        affectedList.Clear();
    }

    protected override void UnInit()
    {
        Suspend();
        owner.diedAffixList.Remove(this);
        base.UnInit();
    }

    protected void Give(Actor actor)
    {
        if (actor != null && actor != owner && actor.state != ActorState.eDied)
        {
            SetEffect(actor, affectVal);
            affectedList.Add(actor);
        }
    }

    // The monsters the aura reaches: all of the floor's, the holder aside.
    protected virtual IEnumerable Targets()
    {
        return GameData.monsterList;
    }

    protected abstract void SetEffect(Actor actor, float val);
}
