/// <summary>
/// 魔力回复封印: mana from kills flies to the holder instead of the hero
/// (GameData.GetMpRestoreLockHolder finds it in the event list).
/// </summary>
public class MpRestoreLockAffix : LockAffixBase<MpRestoreLockAffix>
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
