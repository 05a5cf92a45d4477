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
            // The bound object must resolve to a Monster, otherwise monster is null. Nothing
            // happens while suspended.
            Monster monster = Actor.GetActor(sMaskGridTarget.bindObject) as Monster;
            // The value is passed negated and truncated, so 4.6 sends -4.
            monster.SetArmorSunderPoint(-1 * (int)affectVal);
            monster.SetDebuffState(ActorDebuffState.eArmorSunder, true);
        }

        Debug.Log("ArmorSunderRateAffix trigger!");
        return true;
    }
}
