/// <summary>
/// 魔法削弱: the hero deals less magic damage (magic damage rate).
/// </summary>
public class MgSunderAffix : HeroAuraAffixBase<MgSunderAffix>
{
    protected override void SetEffect(float val)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.mgRate = val;
        Hero.getInstance().SetTempAttribute(attr, true);
    }
}
