using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Makes the monsters of a floor from the monster table (GameData.monsterCloneMap) and the floor's
/// distribution weights (GameData.distributionMap). A floor monster waits hidden under the mask of
/// its cell; a monster made on an opened cell (arena, summons) is shown at once.
/// </summary>
public class MonsterFactory
{
    /// <summary>
    /// Assigns the monster types of a new floor: loads the monster table again, with its skills and
    /// affixes, as the witch floor leaves the witch alone in GameData.monsterCloneMap.
    /// </summary>
    public static void ReloadMonsterData()
    {
        MonsterDatabase.InitMonsterData();
        MonsterDatabase.InitMonsterInitData();
        MonsterDatabase.InitMonsterAffixData();
    }

    /// <summary>
    /// Makes the floor's first monsters (sceneMonsterAttr.minAppear, or a full row in the arena) and
    /// returns how many were made. The arena's monsters stand on open cells and join
    /// GameData.arenaMonsterList.
    /// </summary>
    public static int GenerateMonsters(bool isArena)
    {
        int count = isArena ? GameData.GetMaxMonsterCounts(GameData.curLvlPoint) : GameData.sceneMonsterAttr.minAppear;
        int made = 0;
        for (int i = 0; i < count; i++)
        {
            if (isArena)
            {
                Monster monster = CreateOnFreeGrid(PickMonster());
                if (monster == null)
                {
                    break;
                }
                GameData.arenaMonsterList.Add(monster);
            }
            else if (!CreateMonster(PickMonster()))
            {
                break;
            }
            made++;
        }
        return made;
    }

    public static void CreateDistrubutionMonsters()
    {
        if (GameData.isBossFloor)
        {
            CreateBoss(PickMonster());
            return;
        }
        GenerateMonsters(false);
    }

    /// <summary>
    /// The boss floor's monster: the summoning boss (the "boss" prefab) on the centre cell, which
    /// InitBoss keeps out of the free cells; shown at once, as the boss floor has no masks.
    /// </summary>
    public static Monster CreateBoss(MonsterAttrClone attr)
    {
        Vector2 pos = new Vector2(GameMacro.MainGridRows / 2, GameMacro.MainGridCols / 2);
        Monster boss = GetInstance(attr, GridBase.GetGridPosition((int)pos.x, (int)pos.y, 0), MonsterSizeType.eNormal, "boss");
        GridBase.SetOccupancyTypeByMatrixPos(pos, GridOccupancyType.eOccupancyAlone);
        return boss;
    }

    /// <summary>
    /// Witch floor: the table holds the witch alone, and every monster of the floor is a copy of her.
    /// </summary>
    public static void CreateWitchCopy()
    {
        foreach (MonsterAttrClone witch in GameData.monsterCloneMap.Values)
        {
            for (int i = 0; i < GameData.sceneMonsterAttr.minAppear; i++)
            {
                CreateMonster(witch);
            }
            break;
        }
    }

    /// <summary>
    /// Adds one more monster of the floor under a free mask; false when none could be placed.
    /// </summary>
    public static bool CreateMonster()
    {
        return CreateMonster(PickMonster());
    }

    public static bool CreateMonster(MonsterAttrClone attr)
    {
        List<Vector2> cells = GridBase.GetAloneVacancy(GridOccupancyType.eOccupancyAlone);
        if (attr == null || cells.Count == 0)
        {
            return false;
        }

        Vector2 pos = cells[Random.Range(0, cells.Count)];
        Monster monster = Place(attr, pos);
        HelpBehavior.InitGridBind(GridWork.GetMaskGrid(pos), MaskGridBindType.eMonster, monster.gameObject);
        // Start (skills, affixes, board registration) runs when the mask opens and shows it.
        monster.gameObject.SetActive(false);
        return true;
    }

    /// <summary>
    /// Puts a monster on a random opened free cell (GameData.usableGridList), shown at once; null
    /// when no cell is free.
    /// </summary>
    public static Monster CreateOnFreeGrid(MonsterAttrClone attr)
    {
        if (attr == null || GameData.usableGridList.Count == 0)
        {
            return null;
        }

        int index = Random.Range(0, GameData.usableGridList.Count);
        Vector2 pos = GameData.usableGridList[index];
        GameData.usableGridList.RemoveAt(index);
        return Place(attr, pos);
    }

    protected static Monster Place(MonsterAttrClone attr, Vector2 pos)
    {
        Monster monster = GetInstance(attr, GridBase.GetGridPosition((int)pos.x, (int)pos.y, 0), MonsterSizeType.eNormal);
        GridBase.SetOccupancyTypeByMatrixPos(pos, GridOccupancyType.eOccupancyAlone);
        return monster;
    }

    /// <summary>
    /// Makes a monster from a table row at a position of battleLayer2 (its cell follows from it) and
    /// lists it on the floor. The row is copied, never changed. eNormal keeps the row's own size.
    /// </summary>
    public static Monster GetInstance(MonsterAttrClone attr, Vector3 pos, MonsterSizeType size, string prefabName = "monster")
    {
        GameObject prefab = Resources.Load(GameData.GetBattlePath(prefabName)) as GameObject;
        GameObject obj = Object.Instantiate(prefab) as GameObject;
        obj.transform.parent = GameData.GetCurrentTarget("battleLayer2").transform;
        obj.transform.localPosition = pos;
        obj.transform.localScale = Vector3.one;

        Monster monster = obj.GetComponent<Monster>();
        monster.matrixPos = MaskGrid.PositionToMatrixIndex(pos);
        obj.name = prefabName + "_" + (int)monster.matrixPos.x + (int)monster.matrixPos.y;
        monster.id = attr.id;
        monster.level = attr.level;
        monster.actorName = attr.actorName;
        monster.monsterType = attr.monsterType;
        monster.monsterLvlType = attr.monsterLvlType;
        monster.avatarName = attr.avatarName;
        monster.sizeType = size == MonsterSizeType.eNormal ? attr.sizeType : size;
        monster.remoteAttackDisplayType = attr.remoteAttackDisplayType;
        monster.attackMode = attr.attackMode;
        monster.rangeMode = attr.rangeMode;
        monster.magicType = attr.magicType;
        monster.tcId = attr.tcId;
        monster.wave = attr.wave;
        monster.minFloor = attr.minFloor;
        monster.maxFloor = attr.maxFloor;
        monster.giveExp = attr.giveExp;
        monster.giveExpMulti = attr.giveExpMulti;
        monster.tokenCoins = attr.tokenCoins;
        monster.isShareHp = attr.isShareHp;
        monster.isHasKey = attr.isHasKey;

        monster.baseAttr = new BaseAttribute();
        monster.baseAttr.hp = attr.hp;
        monster.baseAttr.damage = attr.damage;
        monster.baseAttr.extAttr.armor = attr.armor;
        foreach (object skill in attr.skillList)
        {
            monster.skillList.Add(skill);
        }
        monster.affixList.AddRange(attr.affixList);
        // Full and current numbers from the row at once: Start shows them before its own refresh.
        monster.RefreshEquipBonus(true, false);


        GameData.monsterList.Add(monster);
        if (monster.rangeMode == AttackRange.eRemote)
        {
            GameData.remoteMonsterList.Add(monster);
        }
        if (!GameData.monsterAppearList.Contains(monster.monsterType))
        {
            GameData.monsterAppearList.Add(monster.monsterType);
        }
        return monster;
    }

    /// <summary>
    /// Turns a close-range monster into a ranged one; a physical one gets something to throw.
    /// Bosses and ranged monsters stay as they are (false).
    /// </summary>
    public static bool PromoteToRemoteMonster(ref Monster monster)
    {
        if (monster == null || monster.rangeMode == AttackRange.eRemote || monster.monsterLvlType == MonsterLevelType.eBoss)
        {
            return false;
        }

        monster.rangeMode = AttackRange.eRemote;
        if (monster.attackMode == AttackMode.ePhysicalAttack && monster.remoteAttackDisplayType == MonsterRemotePhysicAttackDisplayType.eNone)
        {
            monster.remoteAttackDisplayType = (MonsterRemotePhysicAttackDisplayType)Random.Range(1, 4);
        }
        GameData.remoteMonsterList.Add(monster);
        return true;
    }

    /// <summary>
    /// Makes a monster elite: it draws two affixes it does not have yet from those of the floor.
    /// They take effect when the monster starts, as it is still hidden.
    /// </summary>
    public static void PromoteToEliteMonster(ref Monster monster)
    {
        monster.monsterLvlType = MonsterLevelType.eElite;

        ArrayList pool = GameData.GetMonsterAffixByLevel(GameData.curLvlPoint);
        foreach (object affix in monster.affixList)
        {
            pool.Remove(affix);
        }
        for (int i = 0; i < 2 && pool.Count > 0; i++)
        {
            int index = Random.Range(0, pool.Count);
            monster.affixList.Add(pool[index]);
            pool.RemoveAt(index);
        }
    }

    /// <summary>
    /// A monster of the floor: drawn by the distribution weights, or, on a floor without them,
    /// evenly among the normal monsters whose floor range holds it. Null when there is none.
    /// </summary>
    public static MonsterAttrClone PickMonster()
    {
        List<MonsterAttrClone> list = new List<MonsterAttrClone>();
        List<int> weights = new List<int>();
        if (GameData.distributionMap != null)
        {
            foreach (MonsterDistributionAttribute dist in GameData.distributionMap.Values)
            {
                MonsterAttrClone attr;
                if (dist.weight > 0 && GameData.monsterCloneMap.TryGetValue(dist.monsterId, out attr))
                {
                    list.Add(attr);
                    weights.Add(dist.weight);
                }
            }
        }

        if (list.Count == 0)
        {
            int floor = GameData.curLvlPoint;
            foreach (MonsterAttrClone attr in GameData.monsterCloneMap.Values)
            {
                if (attr.monsterLvlType == MonsterLevelType.eNormal && attr.minFloor <= floor && floor <= attr.maxFloor)
                {
                    list.Add(attr);
                    weights.Add(1);
                }
            }
        }

        int total = 0;
        foreach (int w in weights)
        {
            total += w;
        }
        int roll = Random.Range(0, total);
        for (int i = 0; i < list.Count; i++)
        {
            roll -= weights[i];
            if (roll < 0)
            {
                return list[i];
            }
        }
        return null;
    }
}
