/*
 * Self-targeted prop that raises the owner's MP by attr.effectVal truncated to an int; for
 * example, 2.9 gives 2.
 */
using UnityEngine;

public class MagicBottleSkill : PropSkillBase {

	public MagicBottleSkill()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        owner.IncreaseMP((int)attr.effectVal);
        return true;
    }
}
