/*
 * Prop that, for a living target without eAllImmune, sends the static HeroStunSkill toward it from
 * the hero through SkillFxManager.FlyToMonsterFx. Unlike most props here, its DoWork never calls
 * base.DoWork.
 */
using UnityEngine;

public class HammerSkill : PropSkillBase {

	public HammerSkill()
    {
        isTargetActive = false;
    }

    protected static HeroStunSkill root = new HeroStunSkill();
    public override bool DoWork()
    {
        if (target!=null && target.state!= ActorState.eDied 
            && !target.HasBuffState(ActorBuffState.eAllImmune))
        {
            SkillFxManager.FlyToMonsterFx(root, attr, Hero.getInstance(), target);
            return true;
        }
        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        if (monster != null && monster.state != ActorState.eDied && !monster.HasBuffState(ActorBuffState.eAllImmune))
        {
            return true;
        }
        return false;
    }
}
