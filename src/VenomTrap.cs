/*
 * A venom trap. Unless the level or the hero's all-immune, poison-immune or prop anti-debuff buff
 * protects, it poisons the hero by 2 while effective and attaches a poison skill, then plays the
 * venom sound. The skill and its attribute (3 rounds, value 2, no MP cost) are static, created on
 * first use and shared by all venom traps. Each trap re-points the skill's sprite, attribute,
 * owner and target.
 */
using UnityEngine;
using CommunityExpress;

public class VenomTrap : TrapBase
{    
    protected static MPosionSkill rootSkill = null;
    protected static SkillBaseAttribute skillAttr;

    protected override void Start()
    {
        base.Start();
        if (IsImmune())
        {
            return;
        }
        
        Hero hero = Hero.getInstance();
		if (hero.HasBuffState(ActorBuffState.eAllImmune)
            || hero.HasBuffState(ActorBuffState.ePoisonImmune)
            || hero.HasBuffState(ActorBuffState.eDebuffAntiByProp))
		{
			// Returning here also skips the venom sound.
			return;
		}
		
        if (TrapEffective)
        {
            hero.GetPoison(2, MagicType.ePoison, false, true);
            if (skillAttr == null)
            {
                skillAttr = new SkillBaseAttribute();
                skillAttr.mpCost = 0;
                skillAttr.round = 3;
                skillAttr.val = 2;
            }

            if (rootSkill == null)
            {
                rootSkill = MonsterSkillImpBase.GetInst(MonsterActiveSkillType.ePoison, typeof(MPosionSkill)) as MPosionSkill;
            }

            rootSkill.isTrap = true;
            rootSkill.SetSprite(trapSprite);
            rootSkill.SetSkillAttr(skillAttr);
            // No owner is set; isTrap marks the trap as the source.
            rootSkill.SetOwner(null);
            rootSkill.SetTarget(Hero.getInstance());
        }
		Singleton2Mono<AudioManager>.GetInstance().PlayVenomTrapSound();
    }
}
