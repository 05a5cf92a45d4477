using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The collapsing floor (the collapsing run, and the eDisappearing special floor): it runs on the
/// hero's autowork list, and every round one more cell of the board caves in to a chasm. Monsters
/// and keys on a caving cell are lost; their cells are tracked in the disappeared list.
/// </summary>
public class DisappearinglScene : SkillBase
{
    protected static List<Vector2> disappearedList = new List<Vector2>();
    protected static List<Vector2> cavedList = new List<Vector2>();
    protected static DisappearinglScene current;

    public DisappearinglScene()
    {
        needRepeat = true;
    }

    /// <summary>
    /// One collapse per floor: a new one ends the one left from the floor before.
    /// </summary>
    protected override bool Init()
    {
        if (current != null && current != this)
        {
            current.CancelSkill();
        }
        current = this;
        cavedList.Clear();
        UpdateDisappearedList();
        return base.Init();
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }
        List<Vector2> cells = new List<Vector2>();
        foreach (MaskGrid grid in GameData.maskGridList)
        {
            if (grid != null && grid.bindType != MaskGridBindType.eDoor && !cavedList.Contains(grid.MatrixPos))
            {
                cells.Add(grid.MatrixPos);
            }
        }
        if (cells.Count > 0)
        {
            Cave(cells[Random.Range(0, cells.Count)]);
        }
        return true;
    }

    protected static void Cave(Vector2 pos)
    {
        cavedList.Add(pos);
        MaskControl.instance.OpenGrid((int)pos.x, (int)pos.y);
        DrownItems(pos);
        MaskGrid grid = GridWork.GetMaskGrid(pos);
        if (grid != null && grid.gameObject.activeSelf)
        {
            grid.SetSelfDisappear();
        }
        InteractivePool.GenerateTerrain(pos, TerrainType.eChasm, true);
    }

    /// <summary>
    /// Whatever lies on the cell falls: a tracked monster dies, a key or a hidden object is lost.
    /// </summary>
    public static void DrownItems(Vector2 pos)
    {
        MaskGrid grid = GridWork.GetMaskGrid(pos);
        if (grid != null && grid.gameObject.activeSelf && grid.bindObject != null
            && grid.bindType != MaskGridBindType.eDoor && grid.bindType != MaskGridBindType.eMonster)
        {
            NGUITools.Destroy(grid.bindObject);
            grid.ResetBindObject();
        }
        if (!disappearedList.Contains(pos))
        {
            return;
        }
        RemoveFromDisappearedList(pos);
        foreach (Monster monster in GameData.monsterList)
        {
            if (monster != null && monster.MatrixPos == pos && monster.state != ActorState.eDied)
            {
                monster.SetState(ActorState.eDied, false);
            }
        }
        GameObject key = GameObject.Find(Key.GetKeyObjName((int)pos.x, (int)pos.y));
        if (key != null)
        {
            NGUITools.Destroy(key);
        }
    }

    public static void RemoveFromDisappearedList(Vector2 pos)
    {
        disappearedList.Remove(pos);
    }

    /// <summary>
    /// Tracks again the cells of the living monsters and the keys lying on the board.
    /// </summary>
    public static void UpdateDisappearedList()
    {
        disappearedList.Clear();
        foreach (Monster monster in GameData.monsterList)
        {
            if (monster != null && monster.state != ActorState.eDied)
            {
                disappearedList.Add(monster.MatrixPos);
            }
        }
        foreach (Key key in Object.FindObjectsOfType<Key>())
        {
            disappearedList.Add(key.MatrixPos);
        }
    }
}
