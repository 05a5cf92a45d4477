using System.Collections.Generic;

/// <summary>
/// 一次守护 (elite): while a holder lives and can act, every monster of the floor, the holder too,
/// is shielded (life guard) from the next blow.
/// refCount counts the holders: only the first gives the shield, and only the last
/// one to die (or be suspended) takes it back.
/// </summary>
public class GuardAllMonsterAffix : HeldAffixBase
{
    public static int refCount;
    protected static List<Actor> affectedList = new List<Actor>();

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
            foreach (Actor monster in GameData.monsterList)
            {
                if (monster.state != ActorState.eDied)
                {
                    SetEffect(monster, true);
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
                SetEffect(monster, false);
            }
            affectedList.Clear();
        }
    }

    protected static void SetEffect(Actor monster, bool isOn)
    {
        if (isOn)
        {
            monster.SetBuff(ActorBuffState.eLifeGuard);
        }
        else
        {
            monster.RemoveBuff(ActorBuffState.eLifeGuard);
        }
    }
}
