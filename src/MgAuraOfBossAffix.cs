using System.Collections.Generic;

/// <summary>
/// 首领魔法光环: while the boss lives and can act, the other monsters of the floor deal more magic
/// damage.
/// Each holder gives its own value and takes it back when it dies or is suspended.
/// </summary>
public class MgAuraOfBossAffix : EventAffixBase
{
    protected List<Actor> affectedList = new List<Actor>();

    public MgAuraOfBossAffix() : base()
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
        foreach (Actor monster in GameData.monsterList)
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

    protected static void SetEffect(Actor actor, float val)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.mgRate = val;
        actor.SetTempAttribute(attr, true);
    }
}
