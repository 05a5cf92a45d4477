/*
 * Self-targeted prop that shows the exit effect at the portal grid held in the static portal field
 * and stores that effect object on the bound Portal. CheckIsTrigger refuses it on boss floors,
 * outside the main scene, and when the portal grid exists but is inactive.
 */
using UnityEngine;

public class PortalEyeSkill : PropSkillBase {

    public PortalEyeSkill()
    {
        isTargetSelf = true;
    }

    public static MaskGrid portal = null;

    public override bool CheckIsTrigger(ref string tips)
    {
        if (!base.CheckIsTrigger(ref tips))
        {
            return false;
        }
        if (GameData.isBossFloor)
        {
            tips = Localization.Get("ppc_boss");
            return false;
        }
        if (GameData.curSceneType != SceneType.eMain)
        {
            tips = Localization.Get("ppc_only_effect_in_main_scene");
            return false;
        }
        if (portal!=null && !portal.gameObject.activeSelf){
            tips = Localization.Get("ppc_portal_eye_opened");
            return false;
        }
        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (portal!=null && portal.gameObject.activeSelf)
        {
            GameObject portalFx = SkillFxManager.ShowDoorExitFx(portal.transform.localPosition);
            Portal currentPortal = portal.bindObject.GetComponent<Portal>();
            if (currentPortal!=null)
            {
                currentPortal.fxObj = portalFx;
            }
        }
        return true;
    }
}
