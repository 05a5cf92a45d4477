using UnityEngine;

/// <summary>
/// Grants the hero half a point of resistRate through UpdateExtAttr and shows a three-second toast.
/// DisableEffect adds -0.5, so a resistRate of 0.2 becomes 0.7 while the blessing lasts and 0.2
/// again afterwards.
/// </summary>
public class TempleSkillResist : TempleSkillBase 
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public TempleSkillResist(TempleAttribute attr) : base(attr)
    {

    }

    public override void SetEffect()
    {
        // The cast assumes the target is the Hero; any other actor type would throw here.
        Hero hero = (Hero)target;
        
        //元素抗性加成
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.resistRate = 0.5f;
        hero.UpdateExtAttr(attr);
        CommonTooltip.Instance.ShowToast(Localization.Get("at_resist_up"), 3f);
    }

    public override void DisableEffect()
    {
        Hero hero = (Hero)target;
        
        //元素抗性加成
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.resistRate = -0.5f;
        hero.UpdateExtAttr(attr);

        Debug.Log("Resist restore to normal");
    }
}
