/// <summary>
/// Builds the hero skill of a SkillType (null for eUnknow).
/// </summary>
public class HeroSkillFactory
{
    /// <summary>
    /// Returns a new object on every call, so each caller gets a skill with its own state; sixteen
    /// skill types have a case here.
    /// </summary>
    public static SkillBase GenerateByType(SkillType type)
    {
        switch (type)
        {
            case SkillType.eBloodSacrifice: return new HeroBloodSacrificeSkill();
            case SkillType.eBounce: return new HeroBounceSkill();
            case SkillType.eCoinsAtk: return new HeroCoinsAtkSkill();
            case SkillType.eCrush: return new HeroCrushSkill();
            case SkillType.eDmg2Hp: return new HeroDmg2HpSkill();
            case SkillType.eDodge: return new HeroDodgeSkill();
            case SkillType.eFireBall: return new HeroFireBallSkill();
            case SkillType.eFireBallMulti: return new HeroFireBallMultiSkill();
            case SkillType.eFireRain: return new HeroFireRainSkill();
            case SkillType.eFogField: return new HeroFogFieldSkill();
            case SkillType.eFrost: return new HeroFrostSkill();
            case SkillType.eHeal: return new HeroHealSkill();
            case SkillType.eLifeGuard: return new HeroLifeGuardSkill();
            case SkillType.eMagicCall: return new HeroMagicCallSkill();
            case SkillType.eMagicCallEx: return new HeroMagicCallExSkill();
            case SkillType.eMissile: return new HeroMissileSkill();
        }
        // Every type without a case ends here, so a caller has to check the result for null before
        // using it.
        return null;
    }
}
