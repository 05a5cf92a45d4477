/*
 * Self-targeted prop that passes attr.effectVal, truncated to an int, to MagicBltUI.IncreaseValEx
 * and always reports success.
 */
using UnityEngine;

public class MbRestoreExSkill : PropSkillBase {

	public MbRestoreExSkill()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        MagicBltUI.IncreaseValEx((int)attr.effectVal);
        return true;
    }
}
