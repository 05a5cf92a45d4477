/// <summary>
/// Provides a counter-hit behaviour. HeroBounceSkill.Init, once per working period, builds a
/// BounceSkill affix with default affix attributes, owned by the same actor, and sets eReflect to
/// 1. BounceSkill.AutoWork, when its base check passes, calls Defense on its target with the owner
/// as source. EndWork drops the affix's target and sets eReflect to 0.
/// </summary>
public class BounceSkill : CombatBeAttackAffixBase
{
	public BounceSkill()
	{
	}

    public override bool AutoWork()
    {
        if (!base.AutoWork())
            return false;

        // The amount passed is the owner's current Blood, not the size of any hit just taken.
        target.Defense(owner, owner.Blood, EquipSlot.eMainHand, false, true);
        UnityEngine.Debug.Log("Bounce trigger!");

        return true;
    }
}

public class HeroBounceSkill : SkillBase
{
    protected BounceSkill rootSkill = null;

    public HeroBounceSkill()
    {
        isAutoSkill = true;
        needRepeat = true;
        isSingleTarget = true;
    }

    protected override bool Init()
    {
        if (!base.Init())
            return false;

        if (!isWorking)
        {
            isWorking = true;

            //构造技能
            rootSkill = new BounceSkill();
            rootSkill.SetAffixAttr(new AffixBaseAttribute());
            rootSkill.SetOwner(owner);

            // buff
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eReflect, 1);
        }

        return true;
    }

    public override void EndWork()
    {
        base.EndWork();
        if (isWorking)
        {
            // rootSkill is only built in the same branch that sets isWorking, so it is non-null
            // here.
            rootSkill.RemoveTarget();
            // buff
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eReflect, 0);
        }
    }
}
