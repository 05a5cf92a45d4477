/// <summary>
/// 魔法抗性: the monster resists magic better (resist rate).
/// </summary>
public class ResistMAffix : AttributeAffixBase
{
    public ResistMAffix(bool autoRefresh = false)
    {
        this.isRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute baseAttr = new BaseAttribute();
            baseAttr.extAttr.resistRate = val;
            target.SetTempAttribute(baseAttr, this.isRefresh);
        }
    }
}
