using UnityEngine;

/// <summary>
/// Grants the hero a temple coin bonus. SetEffect adds 1 to coinRate through UpdateExtAttr and
/// shows a three-second toast, and DisableEffect adds -1, so the two calls cancel out.
/// </summary>
public class TempleSkillMoney : TempleSkillBase 
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public TempleSkillMoney(TempleAttribute attr) : base(attr)
    {

    }

    public override void SetEffect()
    {
        // The cast assumes the target is the Hero; any other actor type would throw here.
        Hero hero = (Hero)target;
        
        //金钱加成
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.coinRate = 1f;
        hero.UpdateExtAttr(attr);
        CommonTooltip.Instance.ShowToast(Localization.Get("at_money_get_up"), 3f);
    }

    public override void DisableEffect()
    {
        Hero hero = (Hero)target;
        
        //金钱加成
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.coinRate = -1f;
        hero.UpdateExtAttr(attr);

        Debug.Log("GF restore to normal");
    }
}
