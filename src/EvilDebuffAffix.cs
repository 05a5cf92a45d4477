using UnityEngine;

/// <summary>
/// 汲血debuff技能
/// 每次汲取血的回合结束，减少1%的当前血和1%的上限
/// </summary>
public class EvilDebuffAffix : AffixSkillBase
{
    public EvilDebuffAffix():base()
    {
        isTargetSelf = true;	
    }

    /// <summary>
    /// Fully heals the hero, then sets the current god as the hero's cause of death.
    /// </summary>
    protected override bool Init()
    {
        Hero.getInstance().DoModifyHpRate(1.0f);

        //load skill curse
        GameData.SetHeroDieTypeByGod(GodAttribute.curGod.name);

        return true;
    }
}
