/*
 * Locks every grid on the board while at least one owner of this affix is active. All instances
 * share a static reference count. The first Resume pushes a block state onto every grid, and the
 * last Suspend pops it again, so several owners never stack the lock or release it early. Flush
 * overwrites the count directly and then applies or lifts the lock to match it.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllGridBlockAffix : EventAffixBase
{
    public static bool isEnable = false;
    public static int refCount = 0;
    /// <summary>
    /// Grids captured by BlockGrids; UnblockGrids pops exactly these, so grids that appear later
    /// are not touched.
    /// </summary>
    protected static List<MaskGrid> blockList;

    public AllGridBlockAffix()
    {
        isClearByLevel = true;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.AddBuffState(ActorBuffState.eEliteGridLock);
        Resume();
    }

    protected static void BlockGrids()
    {
        isEnable = true;
        blockList = GridWork.GetAllGridList();
        for (int i = 0; i < blockList.Count; ++i)
        {
            MaskGrid grid = blockList[i];
            if (grid != null)
            {
                grid.PushState(GridState.eBlock);
            }
        }
    }

    protected static void UnblockGrids()
    {
        isEnable = false;
        if (blockList != null)
        {
            for (int i = 0; i < blockList.Count; ++i)
            {
                MaskGrid grid = blockList[i];
                if (grid != null)
                {
                    grid.PopState();
                }
            }
        }
    }

    public override void Resume()
    {
        base.Resume();
        isUsed = true;

        // Only the step from zero to one active owner blocks the grids; for example, a second
        // owner just raises refCount from 1 to 2.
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
        --refCount;
        if (refCount <= 0)
        {
            UnblockGrids();
            refCount = 0;
        }
    }

    protected override void UnInit()
    {
        Debug.Log("AllGridBlockAffix Uninit");
        if (isUsed) Suspend();
        base.UnInit();
    }

    public void ForceUninit()
    {
        if (blockList != null && isUsed)
        {
            UnInit();
        }
    }

    public static void Flush(int count)
    {
        refCount = count;
        if (refCount > 0)
        {
            BlockGrids();
        }
        else
        {
            UnblockGrids();
        }
    }
}
