/*
 * Grants the hero a temple armor bonus. SetEffect adds 1 to armorRate through UpdateExtAttr when
 * the blessing is applied, and DisableEffect adds -1 when it is removed, so the two calls cancel
 * out.
 */
using UnityEngine;

public class TempleSkillArmor : TempleSkillBase 
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public TempleSkillArmor(TempleAttribute attr) : base(attr)
    {

    }

    public override void SetEffect()
    {
        // The cast assumes the target is the Hero; any other actor type would throw here.
        Hero hero = (Hero)target;
        
        //护盾加成
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.armorRate = 1f;
        hero.UpdateExtAttr(attr);
    }

    public override void DisableEffect()
    {
        Hero hero = (Hero)target;
        
        //护盾加成
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.armorRate = -1f;
        hero.UpdateExtAttr(attr);

        Debug.Log("armor restore to normal");
    }

    public override bool DoWork()
    {
        if(!base.DoWork()) {return false;}

        return true;
    }
}
