using UnityEngine;

/// <summary>
/// The carnival sub scene: a floor without monsters, full of props, pickups and buildings, with
/// the gate back to the main floor at its exit. SubSceneEntry makes it once and switches to it.
/// </summary>
public class CarnivalScene : SceneBase<CarnivalScene>
{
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
        DMSystem.InitInteractiveRes();
        DMSystem.InitPropRes();
        if (entryGrid != null)
        {
            GridWork.UpdateGridByMask(entryGrid);
        }
    }

    protected override void CreatePortal(MaskGrid maskGrid, GameObject battleLayer, Vector2 portalPos)
    {
        ElementsFactory.CreateGatesFactory(MaskGridBindType.eMainScene,
            GridBase.GetLocalPositionByMatrixPos((int)portalPos.x, (int)portalPos.y), SceneType.eSubCarnival);
    }
}
