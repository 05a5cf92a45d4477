/// <summary>
/// Whether a skill is idle or being released.
/// </summary>
public enum SkillReleaseState
{
    eIdle,
    eRelease
}
