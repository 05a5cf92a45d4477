/*
 * Places scene elements such as the furnace, shop, sub-scene entries, hint, god, event NPC, gates
 * and headstones, and hands out monster keys. Most grid elements follow the same path: roll a
 * chance, take candidate cells from a GridBase pool, instantiate a resource under "battleLayer2"
 * through HelpBehavior.GenerateInstance, then tag the returned mask grid with a bind type. The
 * furnace, shop and plain sub-scene entry are also stored in DMSystem's static slots, where the
 * balancer weighs them and may destroy them. Key assignment reads DMSystem.keyAppear, so
 * DMSystem.GameProps finishes counting keys before it calls CreateKeysForMonsters.
 */
using UnityEngine;
using System.Collections.Generic;

public class ElementsFactory
{
    /// <summary>
    /// The two numbers are joined with no separator, so (1, 23) and (12, 3) both give
    /// "dms_element_123".
    /// </summary>
    public static string GenerateUniqueIdentifier(int idMask1, int idMask2)
    {
        return "dms_element_" + idMask1.ToString() + idMask2.ToString();
    }

    public static void CreateFurnace(float rate)
    {
        // The rate goes to CommonUtils.RollChance, so 1.0 always places the furnace and 0.0
        // never does.
        if (!CommonUtils.RollChance(rate))
        {
            return;
        }

        // The statistic is counted after the roll but before the vacancy check, so a successful
        // roll on a full grid still counts as an appearance.
        DataStatistics.data.furnaceAppearCounts++;

        // Furnace, shop and both sub-scene entries take cells from GetAloneIndexPool, while the
        // turnover entry, hint, god and event use GetAloneVacancy.
        List<Vector2> aloneVacancy = GridBase.GetAloneIndexPool();
        
        if (!CommonUtils.HasAny(aloneVacancy))
        {
            return;
        }

        ElementInfo ed = HelpBehavior.GenerateInstance(aloneVacancy, 
		                                               GameData.GetResPath("furnace"), 
		                                               "battleLayer2", 
		                                               GridOccupancyType.eOccupancyAlone);
        
        // The result can be null, so the bind type and the DMSystem slot are set only when an
        // instance exists.
        if (ed != null)
        {
            ed.maskGrid.bindType = MaskGridBindType.eNpc;
            // DMSystem.sWeight subtracts the furnace weight while this slot is set, and
            // EGMDecrease only creates a furnace while it is null.
            DMSystem.furnace = ed.maskGrid;
        }
    }
    
    public static void CreateShop(float rate)
    {
        if (!CommonUtils.RollChance(rate))
        {
            return;
        }
        
        DataStatistics.data.shopAppearCounts++;
        
        List<Vector2> aloneVacancy = GridBase.GetAloneIndexPool();
        
        if (!CommonUtils.HasAny(aloneVacancy))
        {
            return;
        }
        
        ElementInfo ed = HelpBehavior.GenerateInstance(aloneVacancy, 
		                                               GameData.GetResPath("businessman"), 
		                                               "battleLayer2", 
		                                               GridOccupancyType.eOccupancyAlone);
        
        if (ed != null)
        {
            ed.maskGrid.bindType = MaskGridBindType.eNpc;
            // DMSystem.businessman is how the balancer finds the shop in its scene weight and when it
            // removes the shop.
            DMSystem.businessman = ed.maskGrid;
        }
    }

    /// <summary>
    /// This overload has no roll and no statistics count, and it fills DMSystem.palace, the slot
    /// the balancer weighs as ePalace.
    /// </summary>
    public static void CreateAllowScene()
    {
        List<Vector2> aloneVacancy = GridBase.GetAloneIndexPool();
        
        if (!CommonUtils.HasAny(aloneVacancy))
        {
            return;
        }
        
        ElementInfo ed = HelpBehavior.GenerateInstance(aloneVacancy, 
		                                               GameData.GetBattlePath("sub_scene"), 
		                                               "battleLayer2", 
		                                               GridOccupancyType.eOccupancyAlone);
        if (ed != null)
        {
            ed.maskGrid.bindType = MaskGridBindType.eSubSceneCommon;
            DMSystem.palace = ed.maskGrid;
        }
    }

    /// <summary>
    /// A call with a single float argument binds to this overload rather than the god overload,
    /// because C# prefers a match that needs no default values; GameProps reaches the god version
    /// by passing the bool explicitly.
    /// </summary>
    public static void CreateAllowScene(float rate)
    {
        if (!CommonUtils.RollChance(rate))
        {
            return;
        }

        DataStatistics.data.gameAppearCounts++;
        
        List<Vector2> aloneVacancy = GridBase.GetAloneIndexPool();
        
        if (!CommonUtils.HasAny(aloneVacancy))
        {
            return;
        }
        
        ElementInfo ed = HelpBehavior.GenerateInstance(aloneVacancy, 
		                                               GameData.GetBattlePath("carnival_scene"), 
		                                               "battleLayer2", 
		                                               GridOccupancyType.eOccupancyAlone);
        if (ed != null)
        {
            // The carnival entry is kept in no DMSystem slot, so the scene weight ignores it.
            ed.maskGrid.bindType = MaskGridBindType.eSubSceneCarnival;
        }
    }

    public static void CreateTurnOverAllowScene(float rate)
    {
        if (!CommonUtils.RollChance(rate))
        {
            return;
        }
        
        DataStatistics.data.gameAppearCounts++;
        
        List<Vector2> aloneVacancy = GridBase.GetAloneVacancy(GridOccupancyType.eOccupancyAlone); 
        
        if (!CommonUtils.HasAny(aloneVacancy))
        {
            return;
        }
        
        ElementInfo ed = HelpBehavior.GenerateInstance(aloneVacancy, 
		                                               GameData.GetResPath("turnover_scene_entry"), 
		                                               "battleLayer2", 
		                                               GridOccupancyType.eOccupancyAlone);
        if (ed != null)
        {
            ed.maskGrid.bindType = MaskGridBindType.eSubSceneTurnOver;
            SubSceneEntry subSceneEntry = ed.maskGrid.bindObject.GetComponent<SubSceneEntry>();
            subSceneEntry.type = SubSceneType.eTurnOver;
        }
    }

    public static void CreateExtensionElement()
    {
        List<Vector2> indexQueue = null;

        // When the hint belongs at the entry, the candidate list holds only GameData.entryPos.
        // GameData.hintAttr must be non-null here, which GameProps checks before calling.
        if (GameData.hintAttr.isEntryShow)
        {
            indexQueue = new List<Vector2>();
            indexQueue.Add(GameData.entryPos);
        }
        else
        {
            indexQueue = GridBase.GetAloneVacancy(GridOccupancyType.eOccupancyAlone);
        }
        
        if (!CommonUtils.HasAny(indexQueue))
        {
            return;
        }

        ElementInfo ed = HelpBehavior.GenerateInstance(indexQueue, 
		                                               GameData.GetResPath("hint"), 
		                                               "battleLayer2", 
		                                               GridOccupancyType.eOccupancyAlone);
        if (ed != null)
        {
            ed.maskGrid.bindType = MaskGridBindType.eHint;
            Hint hint = ed.objInst.GetComponent<Hint>();
            if (hint != null)
            {
                hint.MatrixPos = ed.matrixPos;
            }
        }
    }
	
    // 给怪物设置拥有的钥匙
    public static void CreateKeysForMonsters()
    {
        // Each key draws an index from this list and removes it, so no monster gets two keys. With
        // 3 monsters and keyAppear = 5, the loop stops after 3 keys and logs "Generate 3 Keys".
        List<int> monsterIndexs = new List<int>();
        for (int i = 0; i < GameData.monsterList.Count; i++)
        {
            monsterIndexs.Add(i);
        }

        int count = 0;
        for (int i = 0; i < DMSystem.keyAppear; i++)
        {
            if (monsterIndexs.Count == 0)
            {
                break;
            }
            int randIndex = UnityEngine.Random.Range(0, monsterIndexs.Count);
            MonsterBase monsterBase = (MonsterBase)GameData.monsterList[monsterIndexs[randIndex]];
            // A null list entry is not removed, so that iteration ends without a key and the same
            // index can be drawn again.
            if (monsterBase != null)
            {
                monsterBase.isHasKey = true;
                monsterIndexs.RemoveAt(randIndex);
                count++;
            }
        }

        DMSystem.msg += "Generate " + count.ToString() + " Keys \n";
    }

    // 生成神
    public static void CreateAllowScene(float rate, bool isExtreme = false)
    {
		
        // The checks run in order and short-circuit, so the chance roll happens only when a god
        // may appear and the hero is initialised.
        if (GodAttribute.IsGodCanAppeared() && Hero.getInstance().isInit && CommonUtils.RollChance(rate))
        {
            // 如果下一个神出现位置大于5才出现神
            GodAttribute selectedGod = null;
            // A lastEventLevel of 0 means no god has appeared yet. With godInterval 5 and
            // lastEventLevel 3, a god is allowed again from level 8, and isExtreme skips the wait.
            if (DMSystem.lastEventLevel == 0 || DMSystem.lastEventLevel + DMSystem.godInterval <= GameData.curLvlPoint || isExtreme)
            {
                int curLevel = GameData.curLvlPoint;
                if (GameData.mode != GameMode.eNormal)
                {
                    curLevel = UnityEngine.Random.Range(2, 20); // 卡牌宫殿模式暂时取2-20之间的等级来设置
                }

                List<GodAttribute> godList = GodAttribute.GetGodListBySceneLevel(GameData.curSceneType, curLevel, isExtreme);
                if (godList.Count > 0)
                {
                    // Removing the current god can empty the list, and then selectedGod stays null
                    // and nothing is placed.
                    godList.Remove(GodAttribute.curGod); // 必须保证生成的神和当前神不能相同

                    if (godList.Count > 0)
                    {
                        int randIndex = UnityEngine.Random.Range(0, godList.Count);
                        selectedGod = godList[randIndex];
                    }

                }

                if (selectedGod != null)
                {
                    // The level is recorded before the vacancy check, so a god that finds no free
                    // cell still pushes the next one godInterval levels away.
                    DMSystem.lastEventLevel = GameData.curLvlPoint;
                    DMSystem.msg += "God =>" + selectedGod.name + "\n";

                    List<Vector2> aloneVacancy = GridBase.GetAloneVacancy(GridOccupancyType.eOccupancyAlone);
                    if (!CommonUtils.HasAny(aloneVacancy))
                    {
                        return;
                    }

                    ElementInfo ed = HelpBehavior.GenerateInstance(aloneVacancy, 
		                                                       GameData.GetResPath("god"), 
		                                                       "battleLayer2", 
		                                                       GridOccupancyType.eOccupancyAlone);

                    if (ed != null)
                    {
                        ed.maskGrid.bindType = MaskGridBindType.eGod;
                        // The GodGrid component carries the chosen god and its grid position.
                        GodGrid godGrid = ed.maskGrid.bindObject.GetComponent<GodGrid>();

                        if (godGrid != null)
                        {
                            godGrid.god = selectedGod;
                            godGrid.MatrixPos = ed.matrixPos;
                        }
                    }
                }
            }
        }
    }
    
    // 生成随机事件
    public static void CreateEvent(bool isExtreme = false)
    {
        List<Vector2> aloneVacancy = GridBase.GetAloneVacancy(GridOccupancyType.eOccupancyAlone);
        
        if (!CommonUtils.HasAny(aloneVacancy))
        {
            return;
        }

        // The free-cell check comes before an event is drawn, so no event is picked when the grid
        // is full.
        EventAttribute eventAttr = EventManager.GetOneRandomEvent(isExtreme);

        if (eventAttr == null)
        {
            return;
        }

        ElementInfo ed = HelpBehavior.GenerateInstance(aloneVacancy, 
		                                               GameData.GetResPath("event_npc"), 
		                                               "battleLayer2", 
		                                               GridOccupancyType.eOccupancyAlone);
        if (ed != null)
        {
            ed.maskGrid.bindType = MaskGridBindType.eEventNpc;
            EventNpc eventNpc = ed.objInst.GetComponent<EventNpc>();
            if (eventNpc != null)
            {
                eventNpc.eventAttr = eventAttr;
                eventNpc.MatrixPos = ed.matrixPos;
            }

            // The message is added only when the NPC instance was created.
            DMSystem.msg += "Generate Event: " + eventAttr.conversationName + " \n";
        }
    }

    public static void CreateGatesFactory(MaskGridBindType targetType, Vector3 pos, SceneType st)
    {
        GameObject resGO = null;
        if (st == SceneType.eSubArena)
        {
            resGO = Resources.Load(GameData.GetResPath("arena_scene_gate"), typeof(GameObject)) as GameObject;
        }
        else
        {
            resGO = Resources.Load(GameData.GetResPath("sub_scene_gate"), typeof(GameObject)) as GameObject;
        }
        // Arena sub-scenes get their own gate prefab, and other scene types share the sub-scene
        // gate. The gate is not registered with the grid or with DMSystem.
        GameObject instObj = Object.Instantiate(resGO) as GameObject;

        // The parent is set first so that the scale and position below are taken in battleLayer2's
        // local space.
        instObj.transform.parent = GameData.GetCurrentTarget("battleLayer2").transform;
        instObj.transform.localScale = Vector3.one;
        instObj.transform.localPosition = pos;
    }

    public static void CreateHeadStone(MonsterBase monster)
    {
        // 墓碑.
        GameObject resSkull = Resources.Load(GameData.GetResPath("headStone")) as GameObject;
        GameObject instSkull = Object.Instantiate(resSkull) as GameObject;
        // Headstones go on battleLayer1, not battleLayer2, and FitPosition places them from the
        // copied MatrixPos.
        instSkull.transform.parent = GameData.GetCurrentTarget("battleLayer1").transform;
        instSkull.transform.localScale = Vector3.one;
        instSkull.name = "skull_" + monster.MatrixPos.x + monster.MatrixPos.y;
        HeadStone headStone = instSkull.GetComponent<HeadStone>();
        headStone.MatrixPos = monster.MatrixPos;
        headStone.FitPosition();
    }
}
