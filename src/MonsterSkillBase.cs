using System;

/// <summary>
/// An active skill of a monster. It sits in its monster's autowork list, and each round of the
/// monster casts the shared skill of its type (MonsterSkillImpBase) on the hero, unless the hero
/// still carries it or the monster cannot act.
/// </summary>
public class MonsterSkillBase : AutoWorkBase
{
    public MonsterActiveSkillAttribute attr;
    public Actor owner;
    protected MonsterActiveSkillType type;
    protected Type skillClass;

    public MonsterSkillBase(MonsterActiveSkillType type, Type skillClass)
    {
        this.type = type;
        this.skillClass = skillClass;
    }

    public void SetSkillAttr(MonsterActiveSkillAttribute attr)
    {
        this.attr = attr;
    }

    public void SetOwner(Actor actor)
    {
        owner = actor;
        owner.autoworkList.Add(this);
    }

    public override bool AutoWork()
    {
        Hero hero = Hero.getInstance();
        if (owner.state == ActorState.eDied || owner.HasDebuffState(ActorDebuffState.ePetrochemical)
            || hero == null || hero.state == ActorState.eDied)
        {
            return true;
        }

        SkillBase skill = MonsterSkillImpBase.GetInst(type, skillClass);
        if (!hero.autoworkList.Contains(skill))
        {
            skill.SetSkillAttr(attr);
            skill.SetOwner(owner);
            skill.SetTarget(hero);
        }
        return true;
    }

    /// <summary>
    /// Takes the skill off its monster (MonsterBase calls it when the monster loses its skills).
    /// </summary>
    public new void UnInit()
    {
        owner.autoworkList.Remove(this);
    }
}
