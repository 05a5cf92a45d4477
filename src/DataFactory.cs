using System.Collections.Generic;

/// <summary>
/// Fills the GameData pools, reads the floor data and keeps a small key/value store
/// (KeyValue table).
/// </summary>
public class DataFactory
{
    /// <summary>
    /// The languages the text pool holds (GameData.L10nMap): LocalizationType eChinese gives
    /// "Chinese" and so on, the names Localization uses.
    /// </summary>
    public static void initPool()
    {
        GameData.L10nMap.Clear();
        foreach (LocalizationType type in System.Enum.GetValues(typeof(LocalizationType)))
        {
            if (type != LocalizationType.eUnknow)
            {
                GameData.L10nMap[type] = type.ToString().Substring(1);
            }
        }
    }

    // The sound pools cache clips by name as they are played; init empties them.
    public static void initSound()
    {
        GameData.soundPool.Clear();
        GameData.soundPoolUI.Clear();
    }

    public static void initSfx()
    {
        GameData.sfxPool.Clear();
    }

    public static void initBGM()
    {
        GameData.bgmPool.Clear();
    }

    /// <summary>
    /// The props by type (GameData.propPool).
    /// </summary>
    public static void initProp()
    {
        GameData.propPool = DbObjectBase<PropAttribute>.ReadMap<PropType>("type");
    }

    /// <summary>
    /// Stores a new random seed (done on every publish).
    /// </summary>
    public static void SaveSeed(long ticks)
    {
        saveValue("seed", (int)(ticks % int.MaxValue));
    }

    /// <summary>
    /// The floor's scene data for the mode (the nearest floor below when it has no row).
    /// </summary>
    public static SceneAttribute GetSceneAttr(int floor, SceneMode mode)
    {
        return DbObjectBase<SceneAttribute>.SelectByFloor("floor", "mode = @p1", floor, mode);
    }

    /// <summary>
    /// Reads the dungeon master's weights again for the new floor.
    /// </summary>
    public static void ReloadDMSWeights()
    {
        DMSWeightAttribute.weightMap = DbObjectBase<DMSWeightAttribute>.ReadMap<DMSWeightType>("type");
    }

    /// <summary>
    /// Player data: the user plays the first career again.
    /// </summary>
    public static void ResetActiveHero()
    {
        DbManagerEx.GetInstance().Execute("DELETE FROM UserActiveHeroAttribute");
    }

    /// <summary>
    /// Player data: no deaths counted.
    /// </summary>
    public static void ResetDiedCount()
    {
        saveValue("died_count", 0);
    }

    /// <summary>
    /// Gods: every god may be chosen again.
    /// </summary>
    public static void EnableAllGods()
    {
        DbManagerEx.GetInstance().Execute("UPDATE GodAttribute SET isEnabled = 1");
    }

    public static int getValue(string key, int def)
    {
        object val = DbManagerEx.GetInstance().Scalar("SELECT value FROM KeyValue WHERE key = @p0", key);
        return val == null ? def : System.Convert.ToInt32(val);
    }

    public static void saveValue(string key, int val)
    {
        DbManagerEx.GetInstance().Execute("INSERT OR REPLACE INTO KeyValue (key, value) VALUES (@p0, @p1)", key, val);
    }

    /// <summary>
    /// A new run: props and gods as the tables give them.
    /// </summary>
    public static void RefreshData()
    {
        initProp();
        GameData.godMap = GodAttribute.GetGodMap();
    }

    /// <summary>
    /// The hero gets what n level-ups give: attribute and genius points and hp.
    /// </summary>
    public static void GetAdvancedLevelGifts(int n)
    {
        Hero hero = Hero.getInstance();
        hero.attrPoints += n * LevelManager.UpAttrPoint;
        hero.geniusPoints += n;
        hero.baseAttr.hp += n * hero.GetStamina2Hp();
        hero.RefreshEquipBonus(false, false, false);
    }

    /// <summary>
    /// The events of the new run, read again.
    /// </summary>
    public static void ReloadDaliyQuestData()
    {
        GameData.eventLevelList = EventAttribute.GetEventsList();
    }
}
