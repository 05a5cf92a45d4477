using System.Collections.Generic;

/// <summary>
/// Monster data: the monster table (GameData.monsterCloneMap) with its skills
/// (GameData.skillDataMap) and affixes (GameData.monsterAffixList), the floor tables, and the
/// "seen" flags.
/// </summary>
public class MonsterDatabase
{
    public static void InitMonsterData()
    {
        GameData.monsterCloneMap.Clear();
        foreach (MonsterAttrClone attr in DbObjectBase<MonsterAttrClone>.ReadAll(false))
        {
            GameData.monsterCloneMap[attr.id] = attr;
        }
    }

    /// <summary>
    /// The monster skills, and each monster's skill list.
    /// </summary>
    public static void InitMonsterInitData()
    {
        GameData.skillDataMap.Clear();
        foreach (MonsterActiveSkillAttribute skill in DbObjectBase<MonsterActiveSkillAttribute>.ReadAll(false))
        {
            GameData.skillDataMap[skill.id] = skill;
        }
        foreach (MonsterAttrClone attr in GameData.monsterCloneMap.Values)
        {
            attr.skillList.Clear();
            foreach (int id in DbObjectBase<MonsterAttrClone>.ParseIds(attr.skillIds))
            {
                if (GameData.skillDataMap.ContainsKey(id))
                {
                    attr.skillList.Add(GameData.skillDataMap[id]);
                }
            }
        }
    }

    /// <summary>
    /// The monster affixes, and each monster's affix list.
    /// </summary>
    public static void InitMonsterAffixData()
    {
        GameData.monsterAffixList.Clear();
        Dictionary<int, MonsterAffixAttribute> byId = new Dictionary<int, MonsterAffixAttribute>();
        foreach (MonsterAffixAttribute affix in DbObjectBase<MonsterAffixAttribute>.ReadAll(false))
        {
            GameData.monsterAffixList.Add(affix);
            byId[affix.id] = affix;
        }
        foreach (MonsterAttrClone attr in GameData.monsterCloneMap.Values)
        {
            attr.affixList.Clear();
            foreach (int id in DbObjectBase<MonsterAttrClone>.ParseIds(attr.affixIds))
            {
                if (byId.ContainsKey(id))
                {
                    attr.affixList.Add(byId[id]);
                }
            }
        }
    }

    public static void InitMonsterDistributionData()
    {
        MonsterDistributionAttribute.GetByLevel(GameData.curLvlPoint);
    }

    /// <summary>
    /// The floor's monster counts; floors without a row use the nearest floor below.
    /// </summary>
    public static SceneMonsterAttribute GetSceneMonsterAttr(int floor, bool isClose)
    {
        SceneMonsterAttribute attr = DbObjectBase<SceneMonsterAttribute>.SelectByFloor("floor", null, floor);
        DbManagerEx.CloseIf(isClose);
        return attr;
    }

    /// <summary>
    /// A copy of the monster read from the table, or null when there is no such monster: the witch
    /// floor asks for it after emptying GameData.monsterCloneMap.
    /// </summary>
    public static MonsterAttrClone CreateMonsterAttrClone(int id)
    {
        MonsterAttrClone attr = DbObjectBase<MonsterAttrClone>.GetDbObjectById(id, false);
        if (attr != null)
        {
            foreach (int skillId in DbObjectBase<MonsterAttrClone>.ParseIds(attr.skillIds))
            {
                if (GameData.skillDataMap.ContainsKey(skillId))
                {
                    attr.skillList.Add(GameData.skillDataMap[skillId]);
                }
            }
            foreach (int affixId in DbObjectBase<MonsterAttrClone>.ParseIds(attr.affixIds))
            {
                foreach (MonsterAffixAttribute affix in GameData.monsterAffixList)
                {
                    if (affix.id == affixId)
                    {
                        attr.affixList.Add(affix);
                    }
                }
            }
        }
        return attr;
    }

    /// <summary>
    /// Copies of every monster of the type.
    /// </summary>
    public static List<MonsterAttrClone> GetMonsterCloneByType(MonsterType type)
    {
        List<MonsterAttrClone> list = new List<MonsterAttrClone>();
        foreach (MonsterAttrClone attr in GameData.monsterCloneMap.Values)
        {
            if (attr.monsterType == type)
            {
                list.Add(attr.DeepClone());
            }
        }
        return list;
    }

    /// <summary>
    /// Whether the player has met the monster already.
    /// </summary>
    public static bool IsMonsterSeen(int id)
    {
        object val = DbManagerEx.GetInstance().Scalar("SELECT isSeen FROM MonsterAttrClone WHERE id = @p0", id);
        return val != null && System.Convert.ToInt32(val) != 0;
    }

    public static void SetMonsterSeen(int id)
    {
        DbManagerEx.GetInstance().Execute("UPDATE MonsterAttrClone SET isSeen = 1 WHERE id = @p0", id);
    }

    /// <summary>
    /// Resets the monster table: no monster seen yet.
    /// </summary>
    public static void ResetMonsterSeen()
    {
        DbManagerEx.GetInstance().Execute("UPDATE MonsterAttrClone SET isSeen = 0");
    }
}
