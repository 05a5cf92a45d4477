using UnityEngine;

/// <summary>
/// Grants the hero 100 extra mf through UpdateExtAttr and shows a three-second toast. DisableEffect
/// subtracts the same 100, so an mf of 20 becomes 120 and then 20 again.
/// </summary>
public class TempleSkillRune : TempleSkillBase 
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public TempleSkillRune(TempleAttribute attr) : base(attr)
    {

    }

    public override void SetEffect()
    {
        // The cast assumes the target is the Hero; any other actor type would throw here.
        Hero hero = (Hero)target;
        
        //魔法寻找加成
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.mf = 100;
        hero.UpdateExtAttr(attr);
        CommonTooltip.Instance.ShowToast(Localization.Get("at_luck_up"), 3f);
    }

    public override void DisableEffect()
    {
        Hero hero = (Hero)target;
        
        //魔法寻找加成
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.mf = -100;
        hero.UpdateExtAttr(attr);

        Debug.Log("MF restore to normal");
    }
}
