/// <summary>
/// 幸运图腾: while the totem stands, until the floor ends, the hero finds more magic items (+20)
/// and coins (+20%).
/// The temple gives the totem no values (0 to 0), so it brings its own.
/// </summary>
public class LuckyTotemAffix : EventAffixBase
{
    public LuckyTotemAffix() : base()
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
        attr.extAttr.mf = isOn ? 20 : -20;
        attr.extAttr.coinRate = isOn ? 0.2f : -0.2f;
        owner.SetTempAttribute(attr, true);
    }
}
