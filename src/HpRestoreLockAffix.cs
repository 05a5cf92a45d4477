/// <summary>
/// 生命回复封印: healing pickups fly to the holder instead of the hero
/// (GameData.GetHpRestoreLockHolder finds it in the event list).
/// </summary>
public class HpRestoreLockAffix : LockAffixBase<HpRestoreLockAffix>
{
    /// <summary>
    /// Sets the count, as when a saved scene comes back.
    /// </summary>
    public static void Flush(int count)
    {
        refCount = count;
    }

    protected override void Lock(int count)
    {
        Flush(count);
    }
}
