using UnityEngine;

/// <summary>
/// Restores the hero's HP in full and shows a localized three-second toast when the blessing is
/// applied. DisableEffect is empty because a one-time heal leaves nothing to undo.
/// </summary>
public class TempleSkillLife : TempleSkillBase
{
    //===================================Variable==================================//



    //===================================Function==================================//

    public TempleSkillLife(TempleAttribute attr) : base(attr)
    {
        
    }

    public override void SetEffect()
    {
        Hero hero = (Hero)target;
        hero.ResetHp();
        CommonTooltip.Instance.ShowToast(Localization.Get("at_resume_life"), 3f);
    }

    public override void DisableEffect()
    {

    }
}
