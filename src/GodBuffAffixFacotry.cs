/// <summary>
/// Maps each god buff type to a newly built affix, returned as AffixSkillBase. The cases come in
/// groups of four for each of nine gods, Rock through Evil: the plain type builds that god's own
/// buff class, and the I, II and III types build general affixes, several of which the genius
/// factory also builds. Any type without a case returns null.
/// </summary>
internal class GodBuffAffixFacotry
{
    public static AffixSkillBase GenerateByType(GodBuffType type)
    {
        AffixSkillBase affixSkillBase = null;
        switch (type)
        {
            case GodBuffType.eBuffOfRock:
                {
                    // Each plain god type builds that god's own buff class, here RockBuffAffix;
                    // the numbered types after it build general affixes.
                    affixSkillBase = new RockBuffAffix();
                    break;
                }
            case GodBuffType.eBuffOfRockI:
                {
                    // ResistAllAffix and HpRateAffix get false here, as the genius factory passes
                    // for its resist and max-hp cases.
                    affixSkillBase = new ResistAllAffix(false);
                    break;
                }
            case GodBuffType.eBuffOfRockII:
                {
                    affixSkillBase = new HpRateAffix(false);
                    break;
                }
            case GodBuffType.eBuffOfRockIII:
                {
                    // CriticalCallAffix and SecondAttackAffix, built for Rock III and Contract
                    // III, are also genius affixes; each call still makes its own instance.
                    affixSkillBase = new CriticalCallAffix();
                    break;
                }
            case GodBuffType.eBuffOfContract:
                {
                    affixSkillBase = new ContractBuffAffix();
                    break;
                }
            case GodBuffType.eBuffOfContractI:
                {
                    // HpRestoreAffix is a separate class from HpRestoreExAffix, which Combat III
                    // builds.
                    affixSkillBase = new HpRestoreAffix();
                    break;
                }
            case GodBuffType.eBuffOfContractII:
                {
                    affixSkillBase = new PoisonDecAffix();
                    break;
                }
            case GodBuffType.eBuffOfContractIII:
                {
                    affixSkillBase = new SecondAttackAffix();
                    break;
                }
            case GodBuffType.eBuffOfRevenge:
                {
                    affixSkillBase = new RevengeBuffAffix();
                    break;
                }
            case GodBuffType.eBuffOfRevengeI:
                {
                    affixSkillBase = new CriticalAffix(false);
                    break;
                }
            case GodBuffType.eBuffOfRevengeII:
                {
                    affixSkillBase = new MbBaseIncAffix();
                    break;
                }
            case GodBuffType.eBuffOfRevengeIII:
                {
                    affixSkillBase = new DodgeIncExAffix();
                    break;
                }
            case GodBuffType.eBuffOfMagic:
                {
                    affixSkillBase = new MagicBuffAffix();
                    break;
                }
            case GodBuffType.eBuffOfMagicI:
                {
                    affixSkillBase = new MpRestoreByBeAtkAffix();
                    break;
                }
            case GodBuffType.eBuffOfMagicII:
                {
                    affixSkillBase = new MpRestoreBySkillUsedAffix();
                    break;
                }
            case GodBuffType.eBuffOfMagicIII:
                {
                    affixSkillBase = new GridRoundMpAffix();
                    break;
                }
            case GodBuffType.eBuffOfGoblin:
                {
                    affixSkillBase = new GoblinBuffAffix();
                    break;
                }
            case GodBuffType.eBuffOfGoblinI:
                {
                    // MFAffix gets false, matching the genius eMFInc case.
                    affixSkillBase = new MFAffix(false);
                    break;
                }
            case GodBuffType.eBuffOfGoblinII:
                {
                    affixSkillBase = new CoinIncByKillAffix();
                    break;
                }
            case GodBuffType.eBuffOfGoblinIII:
                {
                    affixSkillBase = new LevelIncAffix();
                    break;
                }
            case GodBuffType.eBuffOfCure:
                {
                    affixSkillBase = new CureBuffAffix();
                    break;
                }
            case GodBuffType.eBuffOfCureI:
                {
                    affixSkillBase = new SoulHpAffix();
                    break;
                }
            case GodBuffType.eBuffOfCureII:
                {
                    // Cure II and Combat II build CurseImmuneAffix and WeakenImmuneAffix, the two
                    // immunity affixes in this factory.
                    affixSkillBase = new CurseImmuneAffix();
                    break;
                }
            case GodBuffType.eBuffOfCureIII:
                {
                    affixSkillBase = new Rebirth2Affix();
                    break;
                }
            case GodBuffType.eBuffOfCombat:
                {
                    affixSkillBase = new CombateBuffAffix();
                    break;
                }
            case GodBuffType.eBuffOfCombatI:
                {
                    // HpRestoreByKillAffix is not the genius factory's HpIncRateByKillAffix; the
                    // two kill-related classes differ.
                    affixSkillBase = new HpRestoreByKillAffix();
                    break;
                }
            case GodBuffType.eBuffOfCombatII:
                {
                    affixSkillBase = new WeakenImmuneAffix();
                    break;
                }
            case GodBuffType.eBuffOfCombatIII:
                {
                    affixSkillBase = new HpRestoreExAffix();
                    break;
                }
            case GodBuffType.eBuffOfDesolation:
                {
                    affixSkillBase = new DesolationBuffAffix();
                    break;
                }
            case GodBuffType.eBuffOfDesolationI:
                {
                    // ExpAffix takes false, the only constructor argument in the Desolation group.
                    affixSkillBase = new ExpAffix(false);
                    break;
                }
            case GodBuffType.eBuffOfDesolationII:
                {
                    affixSkillBase = new GridRoundArmorAffix();
                    break;
                }
            case GodBuffType.eBuffOfDesolationIII:
                {
                    affixSkillBase = new MagicBltAffix();
                    break;
                }
            case GodBuffType.eBuffOfEvil:
                {
                    affixSkillBase = new EvilBuffAffix();
                    break;
                }
            case GodBuffType.eBuffOfEvilI:
                {
                    // Same class as the genius eBloodVialRateInc case, so both add into the one
                    // static bloodVialRate.
                    affixSkillBase = new BloodVialRateIncAffix();
                    break;
                }
            case GodBuffType.eBuffOfEvilII:
                {
                    // HeroBloodEnhanceSkill is assigned as an AffixSkillBase like the rest, though
                    // its name ends in Skill rather than Affix.
                    affixSkillBase = new HeroBloodEnhanceSkill();
                    break;
                }
            case GodBuffType.eBuffOfEvilIII:
                {
                    affixSkillBase = new TrapMarkAffix();
                    break;
                }
        }
        // Null for any unlisted type, so callers must check before use.
        return affixSkillBase;
    }
}
