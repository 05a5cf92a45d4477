/*
 * Self-targeted prop that moves the hero one level deeper. It is refused on boss floors, and
 * outside the main scene it first switches back to the main scene.
 */
using UnityEngine;

public class DrillSkill : PropSkillBase {

	public DrillSkill()
    {
        isTargetSelf = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if (!base.CheckIsTrigger(ref tips))
        {
            return false;
        }
        // Refused while GameData.isBossFloor is set; the tip reuses the boss-level message.
        if (GameData.isBossFloor)
        {
            tips = Localization.Get("ppc_boss");
            return false;
        }
        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        // Checked again here, so a DoWork reached on a boss floor returns false without moving.
        if (GameData.isBossFloor)
        {
            return false;
        }
        if (GameData.curSceneType != SceneType.eMain)
        {
            GameData.ShiftSceneProcedure(SceneType.eMain);
        }
        // Example: a curLvlPoint of 3 leads to level 4.
        DiabloScene.GotoLevel(GameData.curLvlPoint + 1, null);
        return true;
    }
}
