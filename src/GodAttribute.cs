using System.Collections.Generic;

/// <summary>
/// A god: its texts and art, which floors it appears on, and its gifts. Worship (Sati) raises
/// its unlock level and gives the hero the next gift; betrayal takes the gifts and curses the
/// hero. isUnlock and isEnabled are kept across versions; the rest is state of the run.
/// </summary>
public class GodAttribute : DbObjectBase<GodAttribute>
{
    public static GodAttribute curGod;
    public static int betrayalCounts;
    public static int satiCounts;
    public static int totalTattooes;

    public GodType type;
    public string name;
    public string nameEn;
    public string detail;
    public string detailEn;
    public string ringName;
    public string spriteName;
    public string spriteNameHL;
    public string spriteNameBroken;
    public int outSatiCost;
    public SceneType sceneType;
    public int minFloor;
    public int maxFloor;
    public bool isOpen;
    public bool isUnlock;
    public bool isEnabled;
    public bool isBetrayal;
    public List<GodBuffAttribute> buffList = new List<GodBuffAttribute>();
    public List<GodBuffAttribute> extraDebuffList = new List<GodBuffAttribute>();
    protected int unLockLevel;

    public int GetUnLockLevel()
    {
        return unLockLevel;
    }

    public void SetUnLockLevel(int level)
    {
        unLockLevel = level;
    }

    /// <summary>
    /// One more worship. For the hero's own god the next gift works on the hero: level 0 the
    /// blessing (godBuffSkillList), later levels the tattoos (godLearnedSkillList).
    /// </summary>
    public void Sati(bool isCurrentGod)
    {
        if (isCurrentGod)
        {
            Hero hero = Hero.getInstance();
            curGod = this;
            satiCounts++;
            if (unLockLevel < buffList.Count)
            {
                GodBuffAttribute buff = buffList[unLockLevel];
                AffixSkillBase affix = AddAffix(hero, GodBuffAffixFacotry.GenerateByType(buff.buffType), buff);
                if (affix != null && unLockLevel == 0)
                {
                    hero.godBuffSkillList.Add(affix);
                }
                else if (affix != null)
                {
                    hero.godLearnedSkillList.Add(affix);
                    totalTattooes++;
                }
            }
        }
        unLockLevel++;
    }

    /// <summary>
    /// Leaves the god, which takes its gifts back; the hero is not cursed.
    /// </summary>
    public void BetrayalByNoDebuff()
    {
        Hero hero = Hero.getInstance();
        if (hero != null)
        {
            hero.CleanGiftBuff();
            hero.CleanGiftLearned();
        }
        betrayalCounts++;
        unLockLevel = 0;
        if (curGod == this)
        {
            curGod = null;
        }
    }

    /// <summary>
    /// Leaves the god for good: its curse comes while it is still the hero's god (the Evil curse
    /// names it), then its gifts go.
    /// </summary>
    public void Betrayal()
    {
        Hero hero = Hero.getInstance();
        AffixSkillBase affix = AddAffix(hero, GodDebuffAffixFactory.GenerateByType((GodDebuffType)type), GetCurse(1));
        if (affix != null)
        {
            hero.godDebuffSkillList.Add(affix);
        }
        BetrayalByNoDebuff();
        isBetrayal = true;
    }

    /// <summary>
    /// The curse that comes with worship bought at an altar (not won in a fight).
    /// </summary>
    public void ExtraDebuff()
    {
        Hero hero = Hero.getInstance();
        AffixSkillBase affix = AddAffix(hero, GodOutDebuffAffixFactory.GenerateByType((GodDebuffType)type), GetCurse(0));
        if (affix != null)
        {
            hero.godDebuffSkillList.Add(affix);
        }
    }

    /// <summary>
    /// The values of a curse: level 0 the extra debuff of bought worship, level 1 betrayal's.
    /// </summary>
    protected GodBuffAttribute GetCurse(int level)
    {
        return extraDebuffList.Find(curse => curse.level == level);
    }

    protected static AffixSkillBase AddAffix(Hero hero, AffixSkillBase affix, GodBuffAttribute attr)
    {
        if (affix != null)
        {
            affix.godBuff = attr;
            affix.SetAffixAttr(attr);
            affix.SetOwner(hero);
            affix.SetTarget(hero);
        }
        return affix;
    }

    public void Change2Enable(bool enable)
    {
        isEnabled = enable;
        UpdateRow("type", "isEnabled");
    }

    public void Change2Unlock(bool unlock)
    {
        isUnlock = unlock;
        UpdateRow("type", "isUnlock");
    }

    /// <summary>
    /// Every god with its gifts (by level) and curses.
    /// </summary>
    public static Dictionary<GodType, GodAttribute> GetGodMap()
    {
        Dictionary<GodType, GodAttribute> map = new Dictionary<GodType, GodAttribute>();
        foreach (GodAttribute god in ReadAll(false))
        {
            map[god.type] = god;
        }
        foreach (GodBuffAttribute buff in DbObjectBase<GodBuffAttribute>.Query("SELECT * FROM GodBuffAttribute ORDER BY level"))
        {
            GodAttribute god;
            if (map.TryGetValue(buff.godType, out god))
            {
                (buff.isExtraDebuff ? god.extraDebuffList : god.buffList).Add(buff);
            }
        }
        // The worshipped god stays the object the run holds, so a god grid leaves it out.
        if (curGod != null)
        {
            map[curGod.type] = curGod;
        }
        return map;
    }

    /// <summary>
    /// The gods of the run (GameData.godMap), read when not loaded yet.
    /// </summary>
    protected static Dictionary<GodType, GodAttribute> Gods()
    {
        if (GameData.godMap == null)
        {
            GameData.godMap = GetGodMap();
        }
        return GameData.godMap;
    }

    public static GodAttribute GetByType(GodType type)
    {
        GodAttribute god;
        return Gods().TryGetValue(type, out god) ? god : null;
    }

    protected static bool CanWorship(GodAttribute god)
    {
        return god.isUnlock && god.isEnabled && !god.isBetrayal;
    }

    /// <summary>
    /// The gods that may appear in the scene on that floor (any floor when isExtreme).
    /// </summary>
    public static List<GodAttribute> GetGodListBySceneLevel(SceneType sceneType, int level, bool isExtreme)
    {
        List<GodAttribute> list = new List<GodAttribute>();
        foreach (GodAttribute god in Gods().Values)
        {
            if (CanWorship(god) && god.sceneType == sceneType && (isExtreme || (god.minFloor <= level && level <= god.maxFloor)))
            {
                list.Add(god);
            }
        }
        return list;
    }

    /// <summary>
    /// True while some god other than the hero's own may still be worshipped.
    /// </summary>
    public static bool IsGodCanAppeared()
    {
        foreach (GodAttribute god in Gods().Values)
        {
            if (god != curGod && CanWorship(god))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Locks every god but those open from the start.
    /// </summary>
    public static void ResetGodLocks()
    {
        Execute("UPDATE GodAttribute SET isUnlock = isOpen");
    }
}
