using UnityEngine;

/// <summary>
/// 吸血: each attack that hits gives the monster the rolled HP.
/// </summary>
public class SuckBloodAffix : CombatAttackAffixBase
{
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (target.isBeHited && owner.state != ActorState.eDied)
        {
            owner.IncHp(Mathf.CeilToInt(affectVal));
        }
        return true;
    }
}
