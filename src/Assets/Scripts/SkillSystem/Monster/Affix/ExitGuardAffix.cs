/*
 * Disables the portal while any owner of this affix is active, using a static count of active
 * owners; the last Suspend enables it again.
 */
using UnityEngine;

public class ExitGuardAffix : EventAffixBase
{
    public static int refCount = 0;

    public ExitGuardAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        Resume();
    }

    public override void Resume()
    {
        base.Resume();
        ++refCount;
        Portal.isEnable = false;
        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();
        --refCount;
        if (refCount <= 0)
        {
            Portal.isEnable = true;
        }
        isUsed = false;
    }

    protected override void UnInit()
    {
        base.UnInit();
        // Runs after the base teardown, and only if the affix is still active.
        if (isUsed)
        {
            Suspend();
        }
    }

    /// <summary>
    /// Sets the count directly and matches the portal to it; for example, 0 enables the portal.
    /// </summary>
    public static void Flush(int count)
    {
        refCount = count;
        if (refCount > 0)
        {
            Portal.isEnable = false;
        }
        else
        {
            Portal.isEnable = true;
        }
    }
}
