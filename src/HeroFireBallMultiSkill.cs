/*
 * Each time a target is set while the skill isn't working, it fires a fireball at that target. The
 * damage is half the hero's main-hand attack, rounded up, times a random multiplier of 1, 2, 4 or
 * 8.
 */
using UnityEngine;

public class HeroFireBallMultiSkill : SkillBase
{
    public HeroFireBallMultiSkill()
    {
        needRepeat = true;
    }

    public override void SetTarget(Actor actor)
    {
        base.SetTarget(actor);

        if (CheckIsTrigger() && !isWorking)
        {
            // For example, a main-hand attack of 45 gives ceil(22.5) = 23 per unit before the
            // multiplier.
            int damage = Mathf.CeilToInt(Hero.getInstance().GetAttackValue(EquipSlot.eMainHand) * 0.5f);
            int multi = 1;

            // Damage multiplier: 8 with about 8% chance, 4 with 12%, 2 with 20%, otherwise 1.
            float rate = UnityEngine.Random.Range(0.0F, 1.0F);
            if (rate >= 0 && rate <= 0.08F)
                multi = 8;
            else if (rate > 0.08F && rate <= 0.20F)
                multi = 4;
            else if (rate > 0.20F && rate <= 0.40F)
                multi = 2;

            SkillFxManager.ShowFireBall(owner, target, multi, damage);
        }
    }
}
