/// <summary>
/// Evil god blessing: blood pickups restore more, by the rolled rate.
/// </summary>
public class HeroBloodEnhanceSkill : AttributeAffixBase
{
    protected override void SetEffect(float val)
    {
        BloodItem.SetRateVal(val);
    }
}
