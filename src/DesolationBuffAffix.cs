/*
 * Self-targeted affix that on Init adds 5 to the static extra soul cost and 0.1 to the hero's
 * experience rate, and on UnInit subtracts both after the base teardown.
 */
using UnityEngine;

/// <summary>
/// 荒芜buff
/// </summary>
public class DesolationBuffAffix : AffixSkillBase 
{
    public DesolationBuffAffix():base()
    {
        isTargetSelf = true;	
    }
	
	
	protected override bool Init()
    {
        // extraSoulCost is static, so overlapping instances add their 5s together.
        PropAttribute.extraSoulCost += 5;

        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.expRate = 0.1f;
        Hero.getInstance().AddAttrBase(attr, false);

        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();

        PropAttribute.extraSoulCost -= 5;

        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.expRate = -0.1f;
        Hero.getInstance().AddAttrBase(attr, false);
    }
}
