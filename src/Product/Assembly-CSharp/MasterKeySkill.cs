/*
 * Prop skill that opens either the current sub-scene gate or the current locked portal.
 * CheckIsTrigger fails with a tip only when the gate cannot be opened and the portal is not
 * locked; DoWork opens whichever one is available, choosing at random when both are.
 */
using UnityEngine;

public class MasterKeySkill : PropSkillBase
{
    public MasterKeySkill()
    {
        isTargetAll = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if (!base.CheckIsTrigger(ref tips)) {
            return false;
        }

        if (SubSceneEntry.curEntry == null || !SubSceneEntry.curEntry.isCanOpened) {
            if (Portal.curPortal == null || !Portal.curPortal.isLocked) {
                tips = Localization.Get("at_no_available_door");
                return false;
            }
        }

        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        if (SubSceneEntry.curEntry != null && SubSceneEntry.curEntry.isCanOpened &&
            Portal.curPortal != null && Portal.curPortal.isLocked) {
            // Values below 0.5 open the gate and the rest open the portal, so each has about even
            // odds.
            float val = Random.Range(0.0f, 1.0f);

            if (val < 0.5f) {
                // Each opening runs as a coroutine on its own object, passed true.
                SubSceneEntry.curEntry.StartCoroutine(SubSceneEntry.curEntry.OnSubSceneGateClick(true));
            } else {
                Portal.curPortal.StartCoroutine(Portal.curPortal.DelayOpen(true));
            }
        } else if (SubSceneEntry.curEntry != null && SubSceneEntry.curEntry.isCanOpened) {
            SubSceneEntry.curEntry.StartCoroutine(SubSceneEntry.curEntry.OnSubSceneGateClick(true));
        } else if (Portal.curPortal != null && Portal.curPortal.isLocked) {
            Portal.curPortal.StartCoroutine(Portal.curPortal.DelayOpen(true));
        }

        return true;
    }
}
