using UnityEngine;

/// <summary>
/// Drains HP from the target and gives the same amount to the owner.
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
            int drain = target.MaxHp;
            // The drain is capped at effectVal; e.g. MaxHp 30 with effectVal 20 drains 20, while
            // MaxHp 12 drains 12.
            if(drain > attr.effectVal) { drain = (int)attr.effectVal; }
            target.HurtMe(drain, PetBlood.ePlayer, true);
            owner.IncHp(drain);

            return true;
        }
        return false;
    }
}
