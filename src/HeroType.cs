/// <summary>
/// The hero type of a career row (HeroAttrClone.heroType) and its bonus.
/// </summary>
public enum HeroType
{
    eUnknow,
    eAdventurer,
    eBarbarian,
    eWitch,
    eVampire,
    eRobbers,
    eHeroNone
}
