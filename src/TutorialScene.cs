using UnityEngine;

/// <summary>
/// Root of the tutorial scene ("diablo_tutorial"): a small floor under fog with a few monsters;
/// its exit is the tutorial door, which takes a key to unlock.
/// </summary>
public class TutorialScene : SceneBase<TutorialScene>
{
    protected override void Awake()
    {
        base.Awake();
        SetIntance(this);
        GameData.curSceneType = SceneType.eTutorial;
    }

    protected override void Start()
    {
        base.Start();
        GameData.CleanBuffers();
        GridBase.RenewMaps();
        GridWork.InitMatrixPosList();
        GridWork.InitMatrixAlignList();
        GameData.ResetGridStateMap();
        MaskControl.instance.ResetEx(true);

        InitGrids();
        MaskControl.instance.Reset();
        // The tutorial uses the first floor's monster count.
        if (GameData.sceneMonsterAttr == null)
        {
            GameData.sceneMonsterAttr = MonsterDatabase.GetSceneMonsterAttr(1, true);
        }
        MonsterFactory.GenerateMonsters(false);
        // One of them drops the door's key.
        DMSystem.keyAppear = 1;
        ElementsFactory.CreateKeysForMonsters();
        if (entryGrid != null)
        {
            GridWork.UpdateGridByMask(entryGrid);
        }
    }

    protected override void CreatePortal(MaskGrid maskGrid, GameObject battleLayer, Vector2 portalPos)
    {
        GameObject prefab = Resources.Load(GameData.GetBattlePath("tutorial_portal"), typeof(GameObject)) as GameObject;
        GameObject portalObj = Instantiate(prefab) as GameObject;
        portalObj.name = "portal_" + (int)portalPos.x + (int)portalPos.y;
        portalObj.transform.parent = battleLayer.transform;
        portalObj.transform.localScale = Vector3.one;
        TutorialPortal portal = portalObj.GetComponent<TutorialPortal>();
        portal.MatrixPos = portalPos;
        portal.FitPosition();
        // Hidden under its mask until that mask opens.
        portalObj.SetActive(false);
        maskGrid.bindObject = portalObj;
        maskGrid.bindType = MaskGridBindType.eDoor;
    }
}
