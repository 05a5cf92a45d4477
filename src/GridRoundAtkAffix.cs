/*
 * On each move round, once the base class allows it and the affix is not suspended, deals the
 * affix value as main-hand damage to the monster bound to the shared static grid target.
 */
using UnityEngine;

//每轮移动自动攻击
public class GridRoundAtkAffix : GridRoundAffixBase
{ 
    public GridRoundAtkAffix()
    {
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (null != GridRoundAffixBase.sMaskGridTarget 
            && null != GridRoundAffixBase.sMaskGridTarget.bindObject
            && MaskGridBindType.eMonster == GridRoundAffixBase.sMaskGridTarget.bindType
            && !isSuspend)
        {
            Monster monster = Actor.GetActor(GridRoundAffixBase.sMaskGridTarget.bindObject) as Monster;
            // affectVal is truncated to int, so 7.9 deals 7.
            monster.Defense(this.owner, (int)this.affectVal, EquipSlot.eMainHand, false, true);            
        }

        Debug.Log("GridRoundAtkAffix trigger!");
        return true;
    }

}
