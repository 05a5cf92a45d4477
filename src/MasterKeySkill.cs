/*
 * Prop that opens one door: the current sub-scene entry when it can be opened, or the current
 * portal when it is locked. CheckIsTrigger refuses it only when neither is available, and DoWork
 * chooses between them with an even roll when both are.
 */
using System;
using UnityEngine;

public class MasterKeySkill : PropSkillBase
{
    public MasterKeySkill()
    {
        isTargetAll = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if (!base.CheckIsTrigger(ref tips))
        {
            return false;
        }
        // Passes if either door qualifies: an openable entry skips the portal test, and otherwise
        // a locked portal is needed.
        if (SubSceneEntry.curEntry == null || !SubSceneEntry.curEntry.isCanOpened)
        {
            if (Portal.curPortal == null || !Portal.curPortal.isLocked)
            {
                tips = "no valid doors";
                return false;
            }
        }
        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (SubSceneEntry.curEntry != null && SubSceneEntry.curEntry.isCanOpened && Portal.curPortal != null  && Portal.curPortal.isLocked)
        {
            // Example: a roll of 0.3 opens the sub-scene gate, while 0.5 or 0.7 opens the portal.
            float randomValue = UnityEngine.Random.Range(0f, 1f);
            if (randomValue < 0.5f)
            {
                SubSceneEntry.curEntry.StartCoroutine(SubSceneEntry.curEntry.OnSubSceneGateClick(true));
            }
            else
            {
                Portal.curPortal.StartCoroutine(Portal.curPortal.DelayOpen(true));
            }
        }else if (SubSceneEntry.curEntry != null && SubSceneEntry.curEntry.isCanOpened)
        {
            SubSceneEntry.curEntry.StartCoroutine(SubSceneEntry.curEntry.OnSubSceneGateClick(true));
        }else if (Portal.curPortal != null && Portal.curPortal.isLocked)
        {
            Portal.curPortal.StartCoroutine(Portal.curPortal.DelayOpen(true));
        }
        return true;
    }
}
