using System.Collections.Generic;

/// <summary>
/// A monster's aura: while a holder lives and can act, the other monsters of the floor (or all of
/// them, the holder too) have its effect. refCount counts the holders of one aura (T): only the
/// first gives the effect, by its value, and only the last one to die (or be suspended) takes it back.
/// </summary>
public abstract class AuraAffixBase<T> : HeldAffixBase
{
    public static int refCount;
    protected static List<Actor> affectedList = new List<Actor>();
    protected static float auraVal;
    // Whether the holder has the effect too.
    protected bool isOwnerAffected;

    public static void Reset()
    {
        refCount = 0;
        affectedList.Clear();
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
            foreach (Actor monster in GameData.monsterList)
            {
                if ((isOwnerAffected || monster != owner) && monster.state != ActorState.eDied)
                {
                    SetEffect(monster, auraVal);
                    affectedList.Add(monster);
                }
            }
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
        if (--refCount <= 0)
        {
            refCount = 0;
            foreach (Actor monster in affectedList)
            {
                TakeEffect(monster, auraVal);
            }
            affectedList.Clear();
        }
    }

    protected abstract void SetEffect(Actor monster, float val);

    // Takes the effect back: by default the opposite value.
    protected virtual void TakeEffect(Actor monster, float val)
    {
        SetEffect(monster, -val);
    }
}
