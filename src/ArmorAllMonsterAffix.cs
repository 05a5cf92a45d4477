using System.Collections.Generic;

/// <summary>
/// 守护: while a holder lives and can act, every monster of the floor, the holder too, has more
/// armour (points).
/// refCount counts the holders: only the first gives the bonus, by its value, and only the last
/// one to die (or be suspended) takes it back.
/// </summary>
public class ArmorAllMonsterAffix : EventAffixBase
{
    public static int refCount;
    protected static List<Actor> affectedList = new List<Actor>();
    protected static float auraVal;

    public static void Reset()
    {
        refCount = 0;
        affectedList.Clear();
    }

    public ArmorAllMonsterAffix() : base()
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
        if (refCount++ <= 0)
        {
            auraVal = affectVal;
            foreach (Actor monster in GameData.monsterList)
            {
                if (monster.state != ActorState.eDied)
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
                SetEffect(monster, -auraVal);
            }
            affectedList.Clear();
        }
    }

    protected override void UnInit()
    {
        Suspend();
        owner.diedAffixList.Remove(this);
        base.UnInit();
    }

    protected static void SetEffect(Actor monster, float val)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.armor = (int)val;
        monster.SetTempAttribute(attr, true);
    }
}
