using UnityEngine;

public class MagicBottleSkill : PropSkillBase {

	public MagicBottleSkill()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        owner.__nb7586d310e5efb1b7d10a917((int)attr.effectVal);
        return true;
    }
}
