/*
 * Attribute affix that raises the hero's lvlMax by val, truncated to int, whenever SetEffect runs
 * with a target present.
 */
using UnityEngine;

/// <summary>
/// 等级加成提升
/// </summary>
public class LevelIncAffix : AttributeAffixBase
{
    public LevelIncAffix():base()
    {

    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            Hero.getInstance().lvlMax += (int)val;
            Debug.Log("GoldIncAffix" + " trigger!");
        }
    }

}
