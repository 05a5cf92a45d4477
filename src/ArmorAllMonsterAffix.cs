/// <summary>
/// 守护: every monster of the floor, the holder too, has more armour (points).
/// </summary>
public class ArmorAllMonsterAffix : AuraAffixBase<ArmorAllMonsterAffix>
{
    public ArmorAllMonsterAffix() : base()
    {
        isOwnerAffected = true;
    }

    protected override void SetEffect(Actor monster, float val)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.armor = (int)val;
        monster.SetTempAttribute(attr, true);
    }
}
