/*
 * Self-targeted prop that calls ForceLevelUp on the hero singleton and always reports success.
 */
using UnityEngine;

public class LevelUpgradeSkill : PropSkillBase {

	public LevelUpgradeSkill()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        Hero.getInstance().ForceLevelUp();
        return true;
    }
}
