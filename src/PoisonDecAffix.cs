/*
 * Attribute affix that adds val, truncated to int, to the static debuff value of the poison skill.
 */
using UnityEngine;

/// <summary>
/// 毒素减持续伤害.
/// </summary>
class PoisonDecAffix : AttributeAffixBase
{
    public PoisonDecAffix()
        : base()
    {

    }

    protected override void SetEffect(float val)
    {
        MPosionSkill.debuffVal += (int)val;
    }
}
