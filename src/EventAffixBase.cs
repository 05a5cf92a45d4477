/*
 * Event affix that registers itself with GameData in SetOwner and unregisters in UnInit. AutoWork
 * returns true only when the base check passes and the owner is present, alive and free of the
 * sheep, all-affix-lose and ePetrochemical debuffs.
 */
using UnityEngine;

/// <summary>
/// 事件词缀
/// 功能
/// 1.注册事件
/// </summary>
public class EventAffixBase : AffixSkillBase
{
    public EventAffixBase()
    {
        usageType = AffixUsageType.eEvent;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        GameData.AddEventObject(this);
    }

    protected override void UnInit()
    {
        GameData.RemoveEventObject(this);
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        // A missing, dead, sheeped or affix-stripped owner unregisters a used affix. An
        // ePetrochemical owner only suspends it. Both cases return false, and an unused affix is
        // left as it is.
        if (owner == null || owner.state == ActorState.eDied || owner.HasDebuffState(ActorDebuffState.eSheep) || owner.HasDebuffState(ActorDebuffState.eAllAffixLose))
        {
            if (isUsed)
            {
                UnInit();
            }
        }
        else if (owner.HasDebuffState(ActorDebuffState.ePetrochemical))
        {
            if (isUsed)
            {
                Suspend();
            }
        }
        else
        {
            return true;
        }

        return false;
    }
}
