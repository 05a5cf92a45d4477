/*
 * Implements level tasks that react to game events. Begin registers a task in
 * GameData.mCurSceneConnectedTasks. The static Send methods walk that list, call the matching hook
 * on each task, then remove any task whose IsDone returns true. The subclasses cover killing every
 * monster, which compares levelKillCounts with mCurLevelMonsterNums, and collecting plants placed
 * on free grids. Progress is written to the hero's tip label through UpdateTips.
 */
using UnityEngine;
using System.Collections.Generic;

public class KillAllMonsterTask : RandomTask
{
    /// <summary>
    /// Static, so it is shared by every instance of this task.
    /// </summary>
    public static bool isCompleted = false;

    public override void Begin()
    {
        base.Begin();
        isCompleted = false;
        // The level-cleared condition is reset on each Begin and set only in OnMonsterDied.
        GameData.mapEventCondition[QuestEventCondType.eIsLevelCleared] = false;
    }
    //检查本关怪物是否已全部被消灭
    public override bool IsDone()
    {
        // The stair effect needs kills plus GetOutTileNum to reach the level total in the main
        // scene, while completion needs kills alone. For example, with 10 monsters, 8 killed and 2
        // out, the effect shows but the task is not done.
        if ((GameData.levelKillCounts + GameData.GetOutTileNum()) == GameData.mCurLevelMonsterNums &&
                        GameData.IsInMainScene())
        {
            SkillFxManager.ShowStairUpFx();
        }
        if (GameData.levelKillCounts == GameData.mCurLevelMonsterNums)
        {
            return true;
        }
        return false;
    }
    //怪物全部死亡时标记关卡完成，增加额外奖励，不在主场景时显示地牢奖励
    public override void OnMonsterDied(MonsterBase monster)
    {
        // IsDone can also trigger the stair effect here.
        if (IsDone())
        {
            isCompleted = true;
            GameData.mapEventCondition[QuestEventCondType.eIsLevelCleared] = true;
            DataStatistics.data.extraBonus += 10;
            if (SpecialSceneManager.curSpecialScene != null && SpecialSceneManager.curSpecialScene.type == SpecialSceneType.eWitch)
            {
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement (AchType.eACH52);
            }
            // Outside the main scene, completion also runs the level exp and gold check and opens
            // the reward popup.
            if (!GameData.IsInMainScene())
            {
                GameData.CheckLevelExpAndGold();
                List<BonusAttribute> bonusList = GameData.GetBonusAttrList();
                CommonTooltip.Instance.ShowDungeonReward(true, bonusList);
            }
        }
    }
}

public class RandomTask
{
    public virtual void Begin()
    {
        AddTask();
    }

    /// <summary>
    /// The base task reports done at once, so a plain RandomTask is removed after the first event
    /// dispatched to it.
    /// </summary>
    public virtual bool IsDone()
    {
        return true;
    }

    public virtual void OnStepCount()
    {

    }

    public virtual void OnMonsterDied(MonsterBase monster)
    {

    }

    public virtual void OnLoadNewLevel()
    {

    }

    public virtual void OnLoadedNewLevel()
    {

    }

    public void RemoveSelf()
    {
        GameData.mCurSceneConnectedTasks.Remove(this);
    }

    public void AddTask()
    {
        // The Contains check keeps a task from being registered twice when Begin runs again.
        if (!GameData.mCurSceneConnectedTasks.Contains(this))
        {
            GameData.mCurSceneConnectedTasks.Add(this);
        }
    }

    public static void UpdateTips(string tip)
    {
       Hero hero = Hero.getInstance();
       // The UnityEngine.Object bool conversion skips a missing or destroyed hero.
       if (hero)
       {
           hero.tipsLabel.text = tip;
       }
    }

    public static void SendStepCount()
    {
        // After a removal the index steps back, because List.Remove shifts later tasks down;
        // without the step back the next task would be skipped.
        for (int i = 0; i < GameData.mCurSceneConnectedTasks.Count; i++)
        {
            RandomTask task = GameData.mCurSceneConnectedTasks[i];
            task.OnStepCount();
            if (task.IsDone())
            {
                task.RemoveSelf();
                i--;
            }
        }
    }

    public static void SendMonsterBeDied(MonsterBase monster)
    {
        for (int i = 0; i < GameData.mCurSceneConnectedTasks.Count; i++)
        {
            RandomTask task = GameData.mCurSceneConnectedTasks[i];
            task.OnMonsterDied(monster);
            if (task.IsDone())
            {
                task.RemoveSelf();
                i--;
            }
        }
    }

    public static void SendMonsterPetrochemical(MonsterBase monster)
    {
        // No hook is called here; the pass only removes tasks that are already done.
        for (int i = 0; i < GameData.mCurSceneConnectedTasks.Count; i++)
        {
            RandomTask task = GameData.mCurSceneConnectedTasks[i];
            if (task.IsDone())
            {
                task.RemoveSelf();
                i--;
            }
        }
    }

    public static void SendLoadNewLevel()
    {
        for (int i = 0; i < GameData.mCurSceneConnectedTasks.Count; i++)
        {
            RandomTask task = GameData.mCurSceneConnectedTasks[i];
            task.OnLoadNewLevel();
            if (task.IsDone())
            {
                task.RemoveSelf();
                i--;
            }
        }
    }

    public static void SendLoadedNewLevel()
    {
        for (int i = 0; i < GameData.mCurSceneConnectedTasks.Count; i++)
        {
            RandomTask task = GameData.mCurSceneConnectedTasks[i];
            task.OnLoadedNewLevel();
            if (task.IsDone())
            {
                task.RemoveSelf();
                i--;
            }
        }
    }
}

public class RandomTaskKillAll : RandomTask
{
    public override void Begin()
    {
        // The remaining count is total minus kills; for example, 12 - 5 = 7.
        RandomTask.UpdateTips(string.Format(Localization.Get("at_left_monster_count"), GameData.mCurLevelMonsterNums - GameData.levelKillCounts));
        base.Begin();
    }

    public override bool IsDone()
    {
        if (GameData.levelKillCounts == GameData.mCurLevelMonsterNums)
        {
            return true;
        }
        return false;
    }

    public override void OnMonsterDied(MonsterBase monster)
    {
        // The tip updates before the check, so it reads 0 on the final kill. The dispatcher
        // removes the task right after it completes, so the heal and toast happen once.
        RandomTask.UpdateTips(string.Format(Localization.Get("at_left_monster_count"), GameData.mCurLevelMonsterNums - GameData.levelKillCounts));
        if (IsDone())
        {
            Hero hero = Hero.getInstance();
            hero.DoModifyHpRate(1.0f);
            CommonTooltip.Instance.ShowToast(Localization.Get("at_kill_all_monster"), 3.0f);
        }
    }
}

public class RandomTaskKillAll2 : RandomTask
{
    public override void Begin()
    {
        RandomTask.UpdateTips(string.Format(Localization.Get("at_left_monster_count"), GameData.mCurLevelMonsterNums - GameData.levelKillCounts));
        base.Begin();
    }

    public override bool IsDone()
    {
        if (GameData.levelKillCounts == GameData.mCurLevelMonsterNums)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// When the next level loads with the kill goal unmet, the hero loses HP through
    /// ReduceHp(0.5f), magic drops by 20, and a toast explains why.
    /// </summary>
    public override void OnLoadedNewLevel()
    {
        if (!IsDone())
        {
            Hero.getInstance().ReduceHp(0.5f);
            MagicBltUI.DecreaseVal(20);
            CommonTooltip.Instance.ShowToast(Localization.Get("at_task_not_complete_punish"), 3.0f);
        }
    }

    public override void OnMonsterDied(MonsterBase monster)
    {
        RandomTask.UpdateTips(string.Format(Localization.Get("at_left_monster_count"), GameData.mCurLevelMonsterNums - GameData.levelKillCounts));
        if (IsDone())
        {
            Hero.getInstance().DoModifyHpRate(1.0f);
            CommonTooltip.Instance.ShowToast(Localization.Get("at_kill_all_monster"), 3.0f);
        }
    }

    /// <summary>
    /// Refreshes the tip and unregisters the task without any completion check.
    /// </summary>
    public void UnInit()
    {
        RandomTask.UpdateTips(string.Format(Localization.Get("at_left_monster_count"), GameData.mCurLevelMonsterNums - GameData.levelKillCounts));
        this.RemoveSelf();
    }
}

//在场景中随机放置植物，全部收集后完成的任务
public class RandomTaskPlant : RandomTask
{
    /// <summary>
    /// saviorNum counts collected plants; totalNum is the goal and is lowered when Begin cannot
    /// place every plant.
    /// </summary>
    public int saviorNum;
    public int totalNum = 3;

    public override void Begin()
    {
        RandomTask.UpdateTips(string.Format(Localization.Get("at_collect_feather"), saviorNum, totalNum));
        List<Vector2> listPoint = GridBase.GetAloneVacancy(GridOccupancyType.eOccupancyAlone);
        // Places totalNum plants on distinct free grids. A point where CreatePlantGrid fails is
        // dropped and another tried; with none left, totalNum becomes the count placed.
        for (int i = 0; i < totalNum; i++)
        {
            // For example, with totalNum 3, two plants placed and the third failing on the last
            // free point, totalNum becomes 2.
            int index = Random.Range(0, listPoint.Count);
            Vector2 matrixPos = listPoint[index];

            MaskGrid grid = GridWork.CreatePlantGrid(matrixPos);
            if (grid != null)
            {
                listPoint.RemoveAt(index);
                // Marking the point eOccupancyAlone keeps other placements off it.
                GridBase.SetOccupancyTypeByMatrixPos(matrixPos, GridOccupancyType.eOccupancyAlone);
                GameObject prefGo = Resources.Load(GameData.GetPrefabPath("plant"), typeof(GameObject)) as GameObject;
                GameObject savereGo = GameObject.Instantiate(prefGo) as GameObject;

                savereGo.name = "plant_" + matrixPos.x.ToString() + matrixPos.y.ToString();
                savereGo.transform.parent = GameData.GetCurrentTarget("battleLayer2").transform;
                savereGo.transform.localPosition = new Vector3(grid.transform.localPosition.x, grid.transform.localPosition.y, 0);
                savereGo.transform.localScale = Vector3.one;
                // The plant starts hidden and is bound to its grid as eSavior. Its Plant component
                // holds this task, which is how SaveOnePlant gets called back.
                savereGo.SetActive(false);

                grid.bindObject = savereGo;
                grid.bindType = MaskGridBindType.eSavior;

                Plant savior = savereGo.GetComponent<Plant>();
                savior.plantTask = this;
            }
            else if (listPoint.Count > 1)
            {
                listPoint.RemoveAt(index);
                i--;
            }
            else
            {
                totalNum = i;
            }
        }
        // The task registers only after placement, so the final totalNum is what IsDone compares
        // against.
        base.Begin();
    }

    public override bool IsDone()
    {
        if (saviorNum == totalNum)
        {
            return true;
        }
        return false;
    }

    public void SaveOnePlant ()
    {
        // When the count reaches totalNum, SucceedSave unregisters the task, fills magic to max
        // and clears the tip.
        saviorNum++;
        RandomTask.UpdateTips(string.Format(Localization.Get("at_collect_feather"), saviorNum, totalNum));
        if (IsDone())
        {
            SucceedSave ();
        }
    }

    void SucceedSave ()
    {
        this.RemoveSelf();
        MagicBltUI.IncreaseValToMax();
        CommonTooltip.Instance.ShowToast(Localization.Get("at_collect_feather_complete"), 3.0f);
        RandomTask.UpdateTips(string.Empty);
    }
}
