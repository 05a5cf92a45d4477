using UnityEngine;

/// <summary>
/// Grants the hero a temple bonus by adding 1 to resistRate in SetEffect and -1 in DisableEffect,
/// both through UpdateExtAttr, so removing the blessing restores the earlier resistRate.
/// </summary>
public class TempleSkillPoison : TempleSkillBase 
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public TempleSkillPoison(TempleAttribute attr) : base(attr)
    {

    }

    public override void SetEffect()
    {
        // The cast assumes the target is the Hero; any other actor type would throw here.
        Hero hero = (Hero)target;
        
        //毒素抗性加成
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.resistRate = 1f;
        hero.UpdateExtAttr(attr);
    }

    public override void DisableEffect()
    {
        Hero hero = (Hero)target;
        
        //毒素抗性加成
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.resistRate = -1f;
        hero.UpdateExtAttr(attr);

        Debug.Log("poison resist restore to normal");
    }

    public override bool DoWork()
    {
        if(!base.DoWork()) {return false;}

        return true;
    }
}
