/*
 * Handles rune stones (stars) in copper, silver and gold, each with sub types 1 to 3. A dying
 * monster may drop a stone object, chosen by a weighted roll from the RSAttribute that matches the
 * monster's level type. The user's stock in GameData.userStarList is changed by the add, use and
 * delete helpers, and each change is followed by UpdateData. Random gains, random deletions and
 * conversions between types are built on those helpers.
 */
using UnityEngine;

internal class RuneStoneManager : MonoBehaviour 
{
    public static bool TryCreateByMonster (MonsterBase monster)
    {
        RSAttribute rsAttr = null;
        // The attribute id depends on the monster level. Boss sub-monsters and any other level
        // type leave rsAttr null, which means no drop.
        switch (monster.monsterLvlType)
        {
            case MonsterLevelType.eNormal:
                rsAttr = RSAttribute.GetById(GameData.sceneAttr.rsId);
                break;
            case MonsterLevelType.eElite:
                rsAttr = RSAttribute.GetById(GameData.sceneAttr.eliteRsId);
                break;
            case MonsterLevelType.eBoss:
                if (!monster.isBossSubMonster)
                {
                    rsAttr = RSAttribute.GetById(GameData.sceneAttr.bossRsId);
                }
                break;
        }
        return TryCreateByMonster(monster, rsAttr);
    }

    protected static bool TryCreateByMonster(MonsterBase monster, RSAttribute rsAttr)
    {
        if (rsAttr != null)
        {
            // The weights are copper + silver + gold + floor(nodrop × (1 - rsDropEffectPercent)),
            // so a larger effect shrinks the no-drop share. For example, 10, 5, 2 and 20 at 0.25
            // give a total of 32: copper takes the first 10/32 of the roll, silver the next 5/32,
            // gold the next 2/32, and the rest drops nothing.
            int totalNums = rsAttr.rsCopperDropBase + rsAttr.rsSliverDropBase + rsAttr.rsGoldDropBase + Mathf.FloorToInt(rsAttr.rsNodropBase * (1.0f - GameData.rsDropEffectPercent));

            SceneStarType sceneStarType = SceneStarType.eUnknow;
            SceneStarSubType subType = SceneStarSubType.eUnknow;
            float randValue = UnityEngine.Random.Range(0.0f, 1.0f);
            float start = 0.0f;
            float end = rsAttr.rsCopperDropBase * 1.0f / totalNums;
            if (CommonUtils.IsInRange(randValue, start, end))
            {
                sceneStarType = SceneStarType.eCopper;
                // The integer Random.Range excludes its maximum, so the sub type is 1, 2 or 3.
                subType = (SceneStarSubType)UnityEngine.Random.Range(1, 4);
            }
            else
            {
                start = end;
                end = start + rsAttr.rsSliverDropBase * 1.0f / totalNums;
                if (CommonUtils.IsInRange(randValue, start, end))
                {
                    sceneStarType = SceneStarType.eSilver;
                    subType = (SceneStarSubType)UnityEngine.Random.Range(1, 4);
                }
                else
                {
                    start = end;
                    end = start + rsAttr.rsGoldDropBase * 1.0f / totalNums;
                    if (CommonUtils.IsInRange(randValue, start, end))
                    {
                        sceneStarType = SceneStarType.eGold;
                        subType = (SceneStarSubType)UnityEngine.Random.Range(1, 4);
                    }
                    else
                    {
                        //不掉落星星
                    }
                }
            }
            // eUnknow means the roll fell outside every band.
            if (sceneStarType != SceneStarType.eUnknow)
            {
                CreateByMonster(monster, sceneStarType, subType);
                return true;
            }
        }
        return false;
    }

    public static void CreateByMonster (MonsterBase monster, SceneStarType type, SceneStarSubType subType)
    {
        int x = (int)monster.MatrixPos.x;
        int y = (int)monster.MatrixPos.y;
        GameObject prefGo = Resources.Load(GameData.GetPrefabPath("rune_stone"), typeof(GameObject)) as GameObject;
        GameObject rsGo = GameObject.Instantiate(prefGo) as GameObject;

        // The name joins x and y digits with no separator.
        rsGo.name = "runestone_" + x.ToString() + y.ToString();
        rsGo.transform.parent = GameData.GetCurrentTarget("battleLayer2").transform;
        rsGo.transform.localPosition = GridBase.GetGridPosition(x, y, 0f);
        rsGo.transform.localScale = Vector3.one;

        RuneStoneMono rsMono = rsGo.GetComponent<RuneStoneMono>();
        rsMono.matrixPos = monster.MatrixPos;
        rsMono.isInScene = true;
        rsMono.type = type;
        rsMono.subType = subType;
        // The stone's cell is marked eOccupancyAlone.
        GridBase.SetOccupancyTypeByMatrixPos(monster.MatrixPos, GridOccupancyType.eOccupancyAlone);
    }

    public static void CheckIsRuneStoneExist ()
    {
        // The condition is true when the user holds at least one stone of any main type.
        if (UserStarsAttribute.GetStarNumsByMainType(GameData.userStarList, SceneStarType.eCopper) > 0 ||
            UserStarsAttribute.GetStarNumsByMainType(GameData.userStarList, SceneStarType.eSilver) > 0 ||
            UserStarsAttribute.GetStarNumsByMainType(GameData.userStarList, SceneStarType.eGold) > 0)
        {
            GameData.mapEventCondition[QuestEventCondType.eHasRuneStone] = true;
        }
        else
        {
            GameData.mapEventCondition[QuestEventCondType.eHasRuneStone] = false;
        }
    }

    public static void AddStarGotBy(SceneStarType type, SceneStarSubType subType, int num = 1)
    {
        // Does nothing when no record exists for the type and sub type.
        UserStarsAttribute starAttr = UserStarsAttribute.GetStarAttrByType(GameData.userStarList, type, subType);
        if (starAttr != null)
        {
            starAttr.starNums += num;
            starAttr.UpdateData();
        }
    }

    public static void GotStarBy (SceneStarType type, int num = 1)
    {
        for (int i = 0; i < num; i++)
        {
            // Each stone gets its own random sub type from 1 to 3.
            SceneStarSubType subType = (SceneStarSubType)UnityEngine.Random.Range(1, 4);
            AddStarGotBy(type, subType, 1);
        }
    }

    public static void RandomGotStar(int num = 1)
    {
        for (int i = 0; i < num; i++)
        {
            float randType = UnityEngine.Random.Range(0f, 1.0f);
            // About 15% gold, 30% silver and 55% copper; a roll of exactly 1.0 falls into copper.
            if (randType < 0.15f)
            {
                GotStarBy(SceneStarType.eGold, 1);
            }
            else if (randType >= 0.15f && randType < 0.45f)
            {
                GotStarBy(SceneStarType.eSilver, 1);
            }
            else
            {
                GotStarBy(SceneStarType.eCopper, 1);
            }
        }
    }

    public static bool UseStarByTypeAndNum (SceneStarType type, SceneStarSubType subType, int num)
    {
        // Expects a record for the type and sub type. With too few stones it returns false and
        // changes nothing.
        UserStarsAttribute starAttr = UserStarsAttribute.GetStarAttrByType(GameData.userStarList, type, subType);
        if (starAttr.starNums >= num)
        {
            starAttr.starNums -= num;
            starAttr.UpdateData();
            DataStatistics.data.usedRunestone ++;
            int scores = 0;
            switch (type)
            {
                case SceneStarType.eGold:
                    scores = 3;
                    break;
                case SceneStarType.eSilver:
                    scores = 2;
                    break;
                case SceneStarType.eCopper:
                    scores = 1;
                    break;
            }
            // The score grows once per call by curLvlPoint times the weight (gold 3, silver 2,
            // copper 1), whatever num is; for example, level point 4 spending silver adds 8.
            DataStatistics.data.runstoneScores += GameData.curLvlPoint * scores;
            return true;
        }
        return false;
    }

    //随机删除星石
    public static void DeleteStarsRandom (int num = 1)
    {
        // Each pass rebuilds the list of type and sub-type pairs still in stock and removes one
        // stone from a uniformly chosen pair, so pairs are equally likely whatever their counts.
        // Removal goes through UseStarByTypeAndNum, so it also updates the usage statistics and
        // score.
        System.Collections.Generic.List<DeleteUseC> listRandTypes = new System.Collections.Generic.List<DeleteUseC>();
        for (int i = 0; i < num; i++)
        {
            listRandTypes.Clear();
            // The casts take main types and sub types to be 1 to 3.
            for (int j = 1; j < 4; j++)
            {
                SceneStarType type = (SceneStarType)j;
                for (int k = 1; k < 4; k++)
                {
                    SceneStarSubType subType = (SceneStarSubType)k;
                    int existNum = UserStarsAttribute.GetStarNumsBySubType (GameData.userStarList, type, subType);
                    if (existNum > 0)
                    {
                        DeleteUseC deleteUse = new DeleteUseC();
                        deleteUse.type = type;
                        deleteUse.subType = subType;
                        deleteUse.num = 1;
                        listRandTypes.Add(deleteUse);
                    }
                }
            }
            if (listRandTypes.Count > 0)
            {
                int randIdx = UnityEngine.Random.Range(0, listRandTypes.Count);
                DeleteUseC deleteC = listRandTypes[randIdx];
                UseStarByTypeAndNum (deleteC.type, deleteC.subType, deleteC.num);
            }
        }
    }

    public static void DeleteStarsRandom (SceneStarType type, int num = 1)
    {
        // Same as the overload above, restricted to the sub types of one main type.
        System.Collections.Generic.List<DeleteUseC> listRandTypes = new System.Collections.Generic.List<DeleteUseC>();
        for (int i = 0; i < num; i++)
        {
            listRandTypes.Clear ();
            for (int j = 1; j < 4; j++)
            {
                SceneStarSubType subType = (SceneStarSubType)j;
                int existNum = UserStarsAttribute.GetStarNumsBySubType(GameData.userStarList, type, subType);
                if (existNum > 0)
                {
                    DeleteUseC deleteUse = new DeleteUseC();
                    deleteUse.type = type;
                    deleteUse.subType = subType;
                    deleteUse.num = 1;
                    listRandTypes.Add(deleteUse);
                }
            }
            if (listRandTypes.Count > 0)
            {
                int randIdx = UnityEngine.Random.Range(0, listRandTypes.Count);
                DeleteUseC deleteC = listRandTypes[randIdx];
                UseStarByTypeAndNum (deleteC.type, deleteC.subType, deleteC.num);
            }
        }
    }

    public static void ChangeRuneStones(SceneStarType type1, SceneStarType type2, int num = 1)
    {
        // Removes up to num stones of type1, then adds num of type2 whatever the removal found,
        // and unlocks the achievement.
        DeleteStarsRandom(type1, num);
        GotStarBy(type2, num);
        Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH71);
    }

    /// <summary>
    /// One candidate for removal: a type, a sub type and an amount.
    /// </summary>
    private class DeleteUseC
    {
        public SceneStarType type;
        public SceneStarSubType subType;
        public int num;
    }
}
