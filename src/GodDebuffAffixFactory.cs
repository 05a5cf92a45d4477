/// <summary>
/// Maps nine god debuff types, Rock through Evil, to a newly built debuff affix for that god,
/// returned as AffixSkillBase. GodOutDebuffAffixFactory takes the same enum and builds the matching
/// Out classes instead, so each god here has two debuff classes and the caller picks the factory.
/// </summary>
internal class GodDebuffAffixFactory
{
    public static AffixSkillBase GenerateByType(GodDebuffType type)
    {
        AffixSkillBase affixSkillBase = null;
        switch (type)
        {
            case GodDebuffType.eDebuffOfRock:
                {
                    // No constructor in this factory takes arguments.
                    affixSkillBase = new RockDebuffAffix();
                    break;
                }
            case GodDebuffType.eDebuffOfContract:
                {
                    affixSkillBase = new ContractDebuffAffix();
                    break;
                }
            case GodDebuffType.eDebuffOfRevenge:
                {
                    affixSkillBase = new RevengeDebuffAffix();
                    break;
                }
            case GodDebuffType.eDebuffOfMagic:
                {
                    affixSkillBase = new MagicDebuffAffix();
                    break;
                }
            case GodDebuffType.eDebuffOfGoblin:
                {
                    affixSkillBase = new GoblinDebuffAffix();
                    break;
                }
            case GodDebuffType.eDebuffOfCure:
                {
                    affixSkillBase = new CureDebuffAffix();
                    break;
                }
            case GodDebuffType.eDebuffOfCombat:
                {
                    affixSkillBase = new CombateDebuffAffix();
                    break;
                }
            case GodDebuffType.eDebuffOfDesolation:
                {
                    affixSkillBase = new DesolationDebuffAffix();
                    break;
                }
            case GodDebuffType.eDebuffOfEvil:
                {
                    affixSkillBase = new EvilDebuffAffix();
                    break;
                }
        }
        // Any other GodDebuffType value has no case and returns null, which callers must check.
        return affixSkillBase;
    }
}
