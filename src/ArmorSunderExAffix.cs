using UnityEngine;

public class ArmorSunderExAffix : GridRoundAffixBase
{
    public ArmorSunderExAffix()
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
            // The bound object must resolve to a Monster, otherwise tmpMonster is null. Nothing
            // happens while suspended.
            Monster tmpMonster = Actor.GetActor(sMaskGridTarget.bindObject) as Monster;
            // The value is passed negated and truncated, so 4.6 sends -4.
            tmpMonster.SetArmorSunderPoint(-1 * (int)affectVal);
            tmpMonster.SetDebuffState(ActorDebuffState.eArmorSunder, true);
        }

        Debug.Log("ArmorSunderRateAffix trigger!");
        return true;
    }
}
