/// <summary>
/// 出口守卫: the exit does not open. The boss sets it with no affix data.
/// </summary>
public class ExitGuardAffix : LockAffixBase<ExitGuardAffix>
{
    /// <summary>
    /// Sets the count, as when a saved scene comes back, and the lock with it.
    /// </summary>
    public static void Flush(int count)
    {
        refCount = count;
        Portal.isEnable = refCount <= 0;
    }

    protected override void Lock(int count)
    {
        Flush(count);
    }
}
