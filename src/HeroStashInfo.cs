// The hero's run, kept between scenes as XML in PlayerPrefs "HeroStash" (Hero.StashSave/StashLoad).
public class HeroStashInfo
{
    public int exp;
    /// <summary>
    /// The hp and mp are kept as floats, alongside the whole-number values around them.
    /// </summary>
    public float hpRate;
    public float mpRate;
    public int soulVal;
    public int curArmor;

    public int dmgAllBuff;
    public int dmgPhyBuff;
    public int dmgMagBuff;

    public int takeDmgAllDebuff;
    public int takeDmgPhyDeuff;
    public int takeDmgMagDebuff;

    public int curseVal;
    public int curseOverlapCount;
    public int etchVal;
    public int etchOverlapCount;
    public int weakenVal;
    public int weakenOverlapCount;

    public int betrayalCounts;

    /// <summary>
    /// The lists are flattened to strings so the XML holds them as plain text; they start empty,
    /// not null.
    /// </summary>
    public string propTypeStr = string.Empty;
    public string propLeftCountStr = string.Empty;
    public string learnedSkillTypeStr = string.Empty;

    /// <summary>
    /// The run's statistics, saved inside the same XML.
    /// </summary>
    public DataInfo statisticsObj;
}
