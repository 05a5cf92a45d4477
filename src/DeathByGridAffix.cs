using UnityEngine;

/// <summary>
/// 步步惊心: while the monster lives and can act, each cell the hero turns over costs the hero the
/// rolled damage.
/// </summary>
public class DeathByGridAffix : GridTurnOverAffixBase
{
    public DeathByGridAffix() : base()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        Hero hero = Hero.getInstance();
        if (!isSuspend && owner.state != ActorState.eDied && hero != null && hero.state != ActorState.eDied)
        {
            hero.Defense(owner, Mathf.CeilToInt(affectVal), EquipSlot.eMainHand, false, true);
        }
        return true;
    }
}
