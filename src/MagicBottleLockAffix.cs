/// <summary>
/// 魔瓶封印: the magic bottle cannot be used.
/// </summary>
public class MagicBottleLockAffix : LockAffixBase<MagicBottleLockAffix>
{
    /// <summary>
    /// Sets the count, as when a saved scene comes back, and the lock with it.
    /// </summary>
    public static void Flush(int count)
    {
        refCount = count;
        MagicBltUI.isEnable = refCount <= 0;
    }

    protected override void Lock(int count)
    {
        Flush(count);
    }
}
