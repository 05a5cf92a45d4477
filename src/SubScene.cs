using UnityEngine;

/// <summary>
/// The side dungeon behind a sub-scene gate: a small floor of its own, built like a dungeon
/// floor, with the gate back to the main floor at its exit. It is passed once every monster made
/// there has died.
/// </summary>
public class SubScene : SceneBase<SubScene>
{
    public static int generateCounts;
    public static int clearCounts;

    protected bool isCleared;

    /// <summary>
    /// Builds a new side dungeon and switches to it; the main floor's root waits hidden.
    /// </summary>
    public static void InitSubQuest()
    {
        GameObject mainRoot = GameObject.Find("UI Root");
        if (mainRoot != null)
        {
            GameData.preScene = mainRoot;
            mainRoot.SetActive(false);
        }
        GameObject prefab = Resources.Load(GameData.GetBattlePath("sub_scene_common"), typeof(GameObject)) as GameObject;
        GameObject sceneRoot = Instantiate(prefab) as GameObject;
        sceneRoot.GetComponent<SubScene>();
        GameData.CreateSceneInfo(SceneType.eSubCommon, sceneRoot);

        SubSceneManager.curMonsterCount = 0;
        SubSceneManager.deadMonsterCount = 0;
        generateCounts++;
        GameData.ShiftSceneProcedure(SceneType.eSubCommon);
    }

    public static bool IsPassed()
    {
        return SubSceneManager.curMonsterCount - SubSceneManager.deadMonsterCount <= 0;
    }

    protected override void Awake()
    {
        base.Awake();
        SetIntance(this);
    }

    protected override void Start()
    {
        base.Start();
        GridBase.RenewMaps();
        GridWork.InitMatrixPosList();
        GridWork.InitMatrixAlignList();
        MaskControl.instance.ResetEx(true);

        InitGrids();
        MaskControl.instance.Reset();
        // Monsters, props and buildings as on a floor; DMSystem adds a key for the sub scene. The
        // floor keeps its own monster count for its task.
        int floorMonsters = GameData.mCurLevelMonsterNums;
        DMSystem.RefreshDMS();
        GameData.mCurLevelMonsterNums = floorMonsters;
        SubSceneManager.curMonsterCount = GameData.monsterList.Count;
        SubSceneManager.deadMonsterCount = 0;
        if (entryGrid != null)
        {
            GridWork.UpdateGridByMask(entryGrid);
        }
    }

    protected override void Update()
    {
        base.Update();
        if (!isCleared && IsPassed())
        {
            isCleared = true;
            clearCounts++;
        }
    }

    /// <summary>
    /// The exit cell holds the gate back to the main floor instead of a portal.
    /// </summary>
    protected override void CreatePortal(MaskGrid maskGrid, GameObject battleLayer, Vector2 portalPos)
    {
        ElementsFactory.CreateGatesFactory(MaskGridBindType.eMainScene,
            GridBase.GetLocalPositionByMatrixPos((int)portalPos.x, (int)portalPos.y), SceneType.eSubCommon);
    }
}
