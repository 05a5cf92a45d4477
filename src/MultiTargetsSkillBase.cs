/// <summary>
/// A skill one caster puts on many targets (freeze, stun, poison...). Each target gets its own
/// copy with its own rounds; casting again on a target reuses the copy already on it.
/// </summary>
public class MultiTargetsSkillBase : SkillBase
{
    public bool IsByEquipAffix;     // cast by an equipment affix
    public bool isLeftHand;         // by the off-hand weapon
    protected MultiTargetsSkillBase origin;

    public override void SetTarget(Actor actor)
    {
        if (origin != null)
        {
            base.SetTarget(actor);
            return;
        }

        MultiTargetsSkillBase copy = null;
        foreach (object work in actor.autoworkList)
        {
            MultiTargetsSkillBase skill = work as MultiTargetsSkillBase;
            if (skill != null && skill.origin == this)
                copy = skill;
        }
        if (copy == null)
        {
            copy = (MultiTargetsSkillBase)MemberwiseClone();
            copy.origin = this;
        }
        copy.attr = attr;
        copy.owner = owner;
        copy.isRestartable = isRestartable;
        copy.isToggle = isToggle;
        copy.SetTarget(actor);
    }

    protected EquipSlot GetHandSlot()
    {
        return isLeftHand ? EquipSlot.eHelpHand : EquipSlot.eMainHand;
    }
}
