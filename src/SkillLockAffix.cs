/// <summary>
/// 技能封印: the hero's skills cannot be cast; the skill bar reads refCount.
/// </summary>
public class SkillLockAffix : LockAffixBase<SkillLockAffix>
{
    /// <summary>
    /// Sets the count, as when a saved scene comes back, and the lock with it.
    /// </summary>
    public static void Flush(int count)
    {
        refCount = count;
        SkillUI.JudgeSkillUIButtonEnabled();
    }

    protected override void Lock(int count)
    {
        Flush(count);
    }
}
