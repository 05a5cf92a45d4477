using UnityEngine;

/// <summary>
/// 岩卷buff词条
/// </summary>
public class RockBuffAffix : AttributeAffixBase
{
    public RockBuffAffix():base()
    {

    }

    /// <summary>
    /// Only the sign matters: ±10 armor and health, and ∓2 magic.
    /// </summary>
    protected override void SetEffect(float val)
    {
        int m = 1;

        if (val < 0)
        {
            m = -1;
        }

        BaseAttribute incAttr = new BaseAttribute();
        incAttr.extAttr.armor = m * 10;
        incAttr.hp = m * 10;
        incAttr.magic = m * -2;

        target.AddAttrBase(incAttr, true);
    }
}
