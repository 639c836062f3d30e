/*
 * Self-target prop skill that marks the exit: when the static portal grid is set and active, it
 * shows the exit effect there and hands the effect object to the grid's bound Portal. Triggering
 * is refused in boss battles, outside the main scene and while the portal grid is inactive.
 */
using UnityEngine;

public class PortalEyeSkill : PropSkillBase
{
    public PortalEyeSkill()
    {
        isTargetSelf = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if (!base.CheckIsTrigger(ref tips)) {
            return false;
        }

        if (GameData.isBossBattle) {
            tips = Localization.Get("ppc_boss");
            return false;
        }

        if (GameData.curSceneType != SceneType.eMain) {
            tips = Localization.Get("ppc_only_effect_in_main_scene");
            return false;
        }

        // A null portal passes this check, and DoWork then does nothing but still returns true.
        if (PortalEyeSkill.portal != null && !PortalEyeSkill.portal.gameObject.activeSelf) {
            tips = Localization.Get("ppc_portal_eye_opened");
            return false;
        }

        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        if (PortalEyeSkill.portal != null && PortalEyeSkill.portal.gameObject.activeSelf) {
            GameObject fxObj = SkillFxManager.ShowWhereIsTheExitFx(PortalEyeSkill.portal.transform.localPosition);

            Portal portal = PortalEyeSkill.portal.bindObject.GetComponent<Portal>();

            if (portal != null) {
                portal.fxObj = fxObj;
            }
        }

        return true;
    }

    /// <summary>
    /// Only initialized to null in this class; both CheckIsTrigger and DoWork read it.
    /// </summary>
    public static MaskGrid portal = null;
}
