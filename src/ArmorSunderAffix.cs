/*
 * On-attack affix that, once the living-target check passes, adds the rolled value truncated to an
 * int as armor-sunder points and plays the sunder effect.
 */
using UnityEngine;

public class ArmorSunderAffix : CombatAttackAffixBase
{
    public ArmorSunderAffix()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        target.AddArmorSunderPoint((int)affectVal);
        SkillFxManager.PlayArmorSunder();
        Debug.Log("ArmorSunderAffix trigger!");
        return true;
    }
}
