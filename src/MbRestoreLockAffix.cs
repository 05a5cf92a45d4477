/// <summary>
/// 魔瓶回复封印: souls no longer fill the magic bottle, they fly to the holder
/// (GameData.GetMbRestoreLockHolder finds it in the event list).
/// </summary>
public class MbRestoreLockAffix : LockAffixBase<MbRestoreLockAffix>
{
    /// <summary>
    /// Sets the count, as when a saved scene comes back, and the lock with it.
    /// </summary>
    public static void Flush(int count)
    {
        refCount = count;
        MagicBltUI.isRestoreEnable = refCount <= 0;
    }

    protected override void Lock(int count)
    {
        Flush(count);
    }
}
