using UnityEngine;

/// <summary>
/// 自爆: when it dies, the monster explodes and the hero takes the rolled damage. explodeCount
/// counts the explosions of the floor.
/// </summary>
public class ExplodeAffix : DiedAffixBase
{
    public static int explodeCount;

    public ExplodeAffix() : base()
    {
    }

    /// <summary>
    /// The buff tells a hero's death by the explosion from one by the monster's blow.
    /// </summary>
    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.SetBuff(ActorBuffState.eExplode);
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        Hero hero = Hero.getInstance();
        if (!isUsed && owner.state == ActorState.eDied && hero != null && hero.state != ActorState.eDied)
        {
            isUsed = true;
            explodeCount++;
            Explode(hero);
        }
        return true;
    }

    protected virtual void Explode(Hero hero)
    {
        hero.Defense(owner, Mathf.CeilToInt(affectVal), EquipSlot.eMainHand, false, true);
    }
}
