using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A monster's aura whose every holder gives its own value to the monsters it reaches, and takes it
/// back when it dies or is suspended.
/// </summary>
public abstract class HolderAuraAffixBase : HeldAffixBase
{
    protected List<Actor> affectedList = new List<Actor>();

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
