/// <summary>
/// The vampire's blood sucking; while it runs the hero's hits show as bats (isInSuckSkill).
/// </summary>
public class HeroSuckSkill : SkillBase
{
    public static bool isInSuckSkill;

    protected override bool Init()
    {
        if (!base.Init())
            return false;

        isInSuckSkill = true;
        return true;
    }

    public override void EndWork()
    {
        isInSuckSkill = false;
    }
}
