/*
 * Attribute affix whose SetEffect uses only the sign of val: zero or positive adds 5 to strength,
 * dex, intelligence and stamina, negative removes 5 from each.
 */
using UnityEngine;

public class ContractBuffAffix : AttributeAffixBase 
{
    public ContractBuffAffix()
        : base()
    {

    }

    protected override void SetEffect(float val)
    {
        int sign = 1;

        if (val < 0)
        {
            sign = -1;
        }

        BaseAttribute attr = new BaseAttribute();
        attr.strength = sign * 5;
        attr.dex = sign * 5;
        attr.intelligence = sign * 5;
        attr.stamina = sign * 5;

        target.AddAttrBase(attr, true);

        //set reward
        BloodItem.SetBaseVal(attr.stamina * Hero.getInstance().GetStamina2Hp());

        // Applying the effect blocks hero upgrades and removing it allows them again.
        if (sign > 0)
        {
            Hero.getInstance().isCanUpgrade = false;
        }
        else
        {
            Hero.getInstance().isCanUpgrade = true;
        }
    }
}
