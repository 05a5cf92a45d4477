using UnityEngine;

/// <summary>
/// Drains HP from the target and gives the same amount to the owner's pet blood.
/// </summary>
public class SuckStoneSkill : PropSkillBase
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public SuckStoneSkill()
    {

    }

    public override bool DoWork()
    {
        base.DoWork();
        if(target != null && target.state != ActorState.eDied)
        {
            int expectCost = target.MaxHp;
            // The drain is capped at effectVal; e.g. MaxHp 30 with effectVal 20 drains 20, while
            // MaxHp 12 drains 12.
            if(expectCost > attr.effectVal) { expectCost = (int)attr.effectVal; }
            target.HurtMe(expectCost, PetBlood.ePlayer, true);
            owner.IncHp(expectCost);

            return true;
        }
        return false;
    }
}
