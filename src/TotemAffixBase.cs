/// <summary>
/// A totem's blessing: while the totem stands, until the floor ends, the hero has its values.
/// The temple gives the totem no values (0 to 0), so each totem brings its own.
/// </summary>
public abstract class TotemAffixBase : EventAffixBase
{
    protected TotemAffixBase() : base()
    {
        isClearByLevel = true;
    }

    protected override bool Init()
    {
        Resume();
        return true;
    }

    public override void Resume()
    {
        base.Resume();
        SetEffect(true);
    }

    public override void Suspend()
    {
        base.Suspend();
        SetEffect(false);
    }

    protected override void UnInit()
    {
        Suspend();
        base.UnInit();
    }

    protected void SetEffect(bool isOn)
    {
        if (isOn == isUsed)
        {
            return;
        }
        isUsed = isOn;
        BaseAttribute attr = new BaseAttribute();
        Fill(attr, isOn ? 1 : -1);
        owner.SetTempAttribute(attr, true);
    }

    // The totem's own values, given (sign 1) or taken back (sign -1).
    protected abstract void Fill(BaseAttribute attr, int sign);
}
