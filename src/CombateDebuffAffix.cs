/*
 * Self-targeted affix whose Init calls DoModifyHpRate(1.0f, 1) on the owner and lowers the magic
 * UI by its full current value; UnInit only runs the base teardown.
 */
using UnityEngine;

/// <summary>
/// 刃斗士词条debuff
/// </summary>
public class CombateDebuffAffix : AffixSkillBase
{
    public CombateDebuffAffix():base()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        owner.DoModifyHpRate(1.0f, 1);
        MagicBltUI.DecreaseVal(MagicBltUI.MagicVal());

        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
    }

    protected void SetEffect(int val)
    {
        BaseAttribute badAttr = new BaseAttribute();
        badAttr.hp = val;

        target.AddAttrBase(badAttr, true);
    }
}
