/// <summary>
/// Builds the Out variant of each god's debuff for the same nine GodDebuffType values that
/// GodDebuffAffixFactory handles, one new instance per call. The case list mirrors that factory one
/// for one, so a debuff type added to only one of them makes the other return null for it.
/// </summary>
internal class GodOutDebuffAffixFactory
{
    public static AffixSkillBase GenerateByType(GodDebuffType type)
    {
        AffixSkillBase affixSkillBase = null;
        switch (type)
        {
            case GodDebuffType.eDebuffOfRock:
                {
                    // RockDebuffOutAffix pairs with RockDebuffAffix in the other factory; each
                    // pair shares its GodDebuffType key.
                    affixSkillBase = new RockDebuffOutAffix();
                    break;
                }
            case GodDebuffType.eDebuffOfContract:
                {
                    affixSkillBase = new ContractDebuffOutAffix();
                    break;
                }
            case GodDebuffType.eDebuffOfRevenge:
                {
                    affixSkillBase = new RevengeDebuffOutAffix();
                    break;
                }
            case GodDebuffType.eDebuffOfMagic:
                {
                    affixSkillBase = new MagicDebuffOutAffix();
                    break;
                }
            case GodDebuffType.eDebuffOfGoblin:
                {
                    affixSkillBase = new GoblinDebuffOutAffix();
                    break;
                }
            case GodDebuffType.eDebuffOfCure:
                {
                    affixSkillBase = new CureDebuffOutAffix();
                    break;
                }
            case GodDebuffType.eDebuffOfCombat:
                {
                    affixSkillBase = new CombateDebuffOutAffix();
                    break;
                }
            case GodDebuffType.eDebuffOfDesolation:
                {
                    affixSkillBase = new DesolationDebuffOutAffix();
                    break;
                }
            case GodDebuffType.eDebuffOfEvil:
                {
                    affixSkillBase = new EvilDebuffOutAffix();
                    break;
                }
        }
        // Null for any type not listed above.
        return affixSkillBase;
    }
}
