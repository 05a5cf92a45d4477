//子弹上限
public class MagicBltAffix : AffixSkillBase
{
    public MagicBltAffix()
    {
        this.isTargetSelf = true;
    }

    /// <summary>
    /// Raises the shared MagicBltUI maximum by the truncated affect value.
    /// </summary>
    protected override bool Init()
    {
        MagicBltUI.IncMaxLvl((int)this.affectVal);
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        // Subtracts the same truncated amount that Init added.
        MagicBltUI.IncMaxLvl(-1 * (int)this.affectVal);
    }
}
