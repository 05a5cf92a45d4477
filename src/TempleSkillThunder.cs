using UnityEngine;

/// <summary>
/// Grants the hero a temple bonus by adding 1 to resistRate in SetEffect and -1 in DisableEffect,
/// both through UpdateExtAttr, so the change made when the blessing is applied is fully reversed
/// when it is removed.
/// </summary>
public class TempleSkillThunder : TempleSkillBase 
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public TempleSkillThunder(TempleAttribute attr) : base(attr)
    {

    }

    public override void SetEffect()
    {
        // The cast assumes the target is the Hero; any other actor type would throw here.
        Hero hero = (Hero)target;
        
        //闪电抗性加成
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.resistRate = 1f;
        hero.UpdateExtAttr(attr);
    }

    public override void DisableEffect()
    {
        Hero hero = (Hero)target;
        
        //闪电抗性加成
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.resistRate = -1f;
        hero.UpdateExtAttr(attr);

        Debug.Log("thunder resist restore to normal");
    }

    public override bool DoWork()
    {
        if(!base.DoWork()) {return false;}

        return true;
    }
}
