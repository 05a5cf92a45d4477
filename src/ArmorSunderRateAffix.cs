/*
 * Grid-round affix that lowers the armor-sunder rate of the monster bound to the shared static
 * target grid by the rolled value and marks that monster sunder-debuffed.
 */
using UnityEngine;

public class ArmorSunderRateAffix : GridRoundAffixBase
{
    public ArmorSunderRateAffix()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (sMaskGridTarget != null && sMaskGridTarget.bindObject != null && sMaskGridTarget.bindType == MaskGridBindType.eMonster && !isSuspend)
        {
            Monster monster = Actor.GetActor(sMaskGridTarget.bindObject) as Monster;
            // The negated value is added, so an affectVal of 0.2 adds -0.2. The whole block is
            // skipped while the affix is suspended.
            monster.AddArmorSunderRate(-1 * affectVal);
            monster.SetDebuffState(ActorDebuffState.eArmorSunder, true);
        }

        Debug.Log("ArmorSunderRateAffix trigger!");
        return true;
    }
}
