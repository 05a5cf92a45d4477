/*
 * Attribute affix that uses only the sign of val: zero or positive adds 10 armor and 10 hp and
 * takes away 2 magic, negative does the reverse.
 */
using UnityEngine;

/// <summary>
/// 岩卷buff词条
/// </summary>
public class RockBuffAffix : AttributeAffixBase
{
    public RockBuffAffix():base()
    {

    }

    protected override void SetEffect(float val)
    {
        int sign = 1;

        if (val < 0)
        {
            sign = -1;
        }

        BaseAttribute incAttr = new BaseAttribute();
        incAttr.extAttr.armor = sign * 10;
        incAttr.hp = sign * 10;
        incAttr.magic = sign * -2;

        target.AddAttrBase(incAttr, true);
    }
}
