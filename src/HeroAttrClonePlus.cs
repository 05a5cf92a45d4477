/// <summary>
/// The permanent bonus a career has won (events with ePlusForever); HeroDatabase adds it to the
/// career's starting attributes.
/// </summary>
public class HeroAttrClonePlus : DbObjectBase<HeroAttrClonePlus>
{
    protected static readonly string[] STATS = { "hp", "magic", "strength", "dex", "intelligence", "stamina" };

    public HeroType type;
    public int hp;
    public int magic;
    public int strength;
    public int dex;
    public int intelligence;
    public int stamina;

    /// <summary>
    /// Saves the row; a null key is the hero type and null fields are all the bonuses.
    /// </summary>
    public void SaveRow(string key, string[] fields)
    {
        UpdateRow(key ?? "type", fields ?? STATS);
    }

    public void UpdateDataByType()
    {
        SaveRow(null, null);
    }

    public static HeroAttrClonePlus GetPlusByHeroType(HeroType heroType)
    {
        return SelectOne("type = @p0", heroType);
    }

    public static void ResetHeroPlus()
    {
        Execute("UPDATE HeroAttrClonePlus SET hp = 0, magic = 0, strength = 0, dex = 0, intelligence = 0, stamina = 0");
    }
}
