/// <summary>
/// The hero's active skills, one per Hero*Skill class (HeroSkillFactory); stored by name in the stash.
/// </summary>
public enum SkillType
{
    eUnknow,
    eBloodSacrifice,
    eBounce,
    eCoinsAtk,
    eCrush,
    eDmg2Hp,
    eDodge,
    eFireBall,
    eFireBallMulti,
    eFireRain,
    eFogField,
    eFrost,
    eHeal,
    eLifeGuard,
    eMagicCall,
    eMagicCallEx,
    eMissile
}
