/// <summary>
/// Maps each genius affix type to a newly built affix, one new instance per call, returned as
/// AffixSkillBase. Several classes built here are also built by GodBuffAffixFacotry for god buffs.
/// Some constructors take false and others none; what the flag does lives in each affix class.
/// Types without a case return null, so callers need a null check before using the result.
/// </summary>
public class GeniusAffixFactory
{
    public static AffixSkillBase GenerateByType(GeniusAffixType type)
    {
        // Stays null unless a case matches; there is no default branch.
        AffixSkillBase affixSkillBase = null;
        switch (type)
        {
            case GeniusAffixType.eCriticalInc:
                {
                    // CriticalAffix, AttackRateAffix, HpRateAffix, ResistAllAffix, MpAffix and
                    // MFAffix are built with false; the god buff factory also passes false to
                    // those of them it builds.
                    affixSkillBase = new CriticalAffix(false);
                    break;
                }
            case GeniusAffixType.eAtkInc:
                {
                    affixSkillBase = new AttackRateAffix(false);
                    break;
                }
            case GeniusAffixType.eCriticalCall:
                {
                    affixSkillBase = new CriticalCallAffix();
                    break;
                }
            case GeniusAffixType.eSecondAtk:
                {
                    affixSkillBase = new SecondAttackAffix();
                    break;
                }
            case GeniusAffixType.eArmorSunder:
                {
                    // This eArmorSunder builds ArmorSunderRateAffix, while the same-named monster
                    // affix type builds ArmorSunderAffix.
                    affixSkillBase = new ArmorSunderRateAffix();
                    break;
                }
            case GeniusAffixType.eMagicBottleInc:
                {
                    affixSkillBase = new MbBaseIncAffix();
                    break;
                }
            case GeniusAffixType.eDodgeInc:
                {
                    affixSkillBase = new DodgeIncExAffix();
                    break;
                }
            case GeniusAffixType.eHpRestoreByKill:
                {
                    affixSkillBase = new HpIncRateByKillAffix();
                    break;
                }
            case GeniusAffixType.eMpRestoreByMb:
                {
                    affixSkillBase = new MpRestoreByMbAffix();
                    break;
                }
            case GeniusAffixType.eHpMaxInc:
                {
                    affixSkillBase = new HpRateAffix(false);
                    break;
                }
            case GeniusAffixType.eHpRestoreEx:
                {
                    affixSkillBase = new HpRestoreExAffix();
                    break;
                }
            case GeniusAffixType.eMpRestoreBySkillUsed:
                {
                    affixSkillBase = new MpRestoreBySkillUsedAffix();
                    break;
                }
            case GeniusAffixType.eResistInc:
                {
                    affixSkillBase = new ResistAllAffix(false);
                    break;
                }
            case GeniusAffixType.eResistDecM:
                {
                    affixSkillBase = new ResistDecMAffix();
                    break;
                }
            case GeniusAffixType.eMpRestoreByBeAtk:
                {
                    affixSkillBase = new MpRestoreByBeAtkAffix();
                    break;
                }
            case GeniusAffixType.eHpRestoreBySkillUsed:
                {
                    affixSkillBase = new HpRestoreBySkillUsedAffix();
                    break;
                }
            case GeniusAffixType.eMpMaxInc:
                {
                    affixSkillBase = new MpAffix(false);
                    break;
                }
            case GeniusAffixType.eGoldInc:
                {
                    affixSkillBase = new GoldIncAffix();
                    break;
                }
            case GeniusAffixType.eMFInc:
                {
                    affixSkillBase = new MFAffix(false);
                    break;
                }
            case GeniusAffixType.eHpRestoreByGridTurnOver:
                {
                    // GridRoundHRateAffix is a different class from the monster factory's
                    // GridRoundHpRateAffix and the god buff factory's GridRoundMpAffix.
                    affixSkillBase = new GridRoundHRateAffix();
                    break;
                }
            case GeniusAffixType.eBloodVialRateInc:
                {
                    // Every BloodVialRateIncAffix adds into one static bloodVialRate, so instances
                    // from this factory and from the god buff factory add to the same total.
                    affixSkillBase = new BloodVialRateIncAffix();
                    break;
                }
            case GeniusAffixType.eDodgeIncByHpDec:
                {
                    affixSkillBase = new DodgeIncByHpDecAffix();
                    break;
                }
        }
        return affixSkillBase;
    }
}
