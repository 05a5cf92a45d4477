/*
 * Elite-monster affix that puts every grid returned by GridWork.FindEmptyGrids into the block
 * state while any owning instance is active, and restores those grids when none is. The static
 * refCount and blockList are shared by all instances. SetOwner gives the owner the elite grid-lock
 * buff and then calls Resume. Resume blocks the grids only when the count goes from 0 to 1.
 * Suspend, which UnInit also runs, unblocks them only when the count falls to 0.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 精英怪的阻碍词条:地格被压住.
/// </summary>
public class AllGridBlockAffix : EventAffixBase
{
    public static bool isEnable = false;
    public static int refCount;

    protected static List<MaskGrid> blockList;

    public AllGridBlockAffix():base()
    {
        isClearByLevel = true;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.SetBuff(ActorBuffState.eEliteGridLock);

        Resume();
    }

    protected void BlockGrids()
    {
        isEnable = true;

        // The grid list is captured here and reused by UnblockGrids, so later changes to empty
        // grids are not picked up until the next block.
        blockList = GridWork.FindEmptyGrids();

        for (int i = 0; i < blockList.Count; ++i)
        {
            MaskGrid grid = blockList[i];
            if (grid != null)
            {
                grid.ChangeToGridState(GridState.eBlock);
            }
        }
    }

    protected void UnblockGrids()
    {
        isEnable = false;

        for (int i = 0; i < blockList.Count; ++i )
        {
            MaskGrid grid = blockList[i];
            if (grid != null)
            {
                grid.RestoreGridState();
            }
        }
    }

    public override void Resume()
    {
        base.Resume();

        isUsed = true;
        
        if (refCount < 1)
        {
            BlockGrids();
        }

        refCount++;
    }

    public override void Suspend()
    {
        base.Suspend();

        isUsed = false;

        refCount--;

        if (refCount <= 0)
        {
            UnblockGrids();
            // Clamps the count so an extra Suspend cannot leave it negative and delay the next
            // block.
            refCount = 0;
        }        
    }

    protected override void UnInit()
    {
        Debug.Log("AllGridBlockAffix Uninit");
        Suspend();
        base.UnInit();
    }
}
