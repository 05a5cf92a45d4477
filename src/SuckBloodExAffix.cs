/// <summary>
/// 吸血Ex (elite): each attack that hits gives the monster back the rolled share of its max HP.
/// </summary>
public class SuckBloodExAffix : CombatAttackAffixBase
{
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (target.isBeHited && owner.state != ActorState.eDied)
        {
            owner.DoModifyHpRate(affectVal);
        }
        return true;
    }
}
