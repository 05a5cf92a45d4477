/*
 * Prop that works on the owner and a living target without eAllImmune, moving the difference
 * between their hp rates from the higher side toward the lower one. It unlocks an achievement on
 * every accepted use, even when the two rates are equal.
 */
using UnityEngine;

public class ExchangeHpRateSkill : PropSkillBase {

	public ExchangeHpRateSkill()
    {
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied &&
            !target.HasBuffState(ActorBuffState.eAllImmune))
        {
            float targetHp = target.hpRate;
            float heroHp = owner.hpRate;
            // Example: owner rate 0.8 and target rate 0.3 give 0.5, which goes to the owner's
            // DoModifyHpRate and the target's DecHp. A negative value takes the other branch with
            // its sign flipped.
            float newTargetHp = heroHp - targetHp;
            if (newTargetHp < 0)
            {
                owner.DecHp(-newTargetHp);
                target.DoModifyHpRate(-newTargetHp, 1);
            }else if (newTargetHp >0)
            {
                owner.DoModifyHpRate(newTargetHp, 1);
                target.DecHp(newTargetHp);
            }
            Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH69);
            return true;
        }
        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        if (monster != null && monster.state != ActorState.eDied 
            && !monster.HasBuffState(ActorBuffState.eAllImmune))
        {
            return true;
        }
        return false;
    }
}
