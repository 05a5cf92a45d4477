using UnityEngine;

/// <summary>
/// Restores the hero's MP in full and shows a localized three-second toast when the blessing is
/// applied. DisableEffect is empty because a one-time refill leaves nothing to undo.
/// </summary>
public class TempleSkillMagic : TempleSkillBase 
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public TempleSkillMagic(TempleAttribute attr) : base(attr)
    {
        
    }

    public override void SetEffect()
    {
        Hero hero = (Hero)target;
        hero.ResetMp();
        CommonTooltip.Instance.ShowToast(Localization.Get("at_resume_magic"), 3f);
    }

    public override void DisableEffect()
    {

    }
}
