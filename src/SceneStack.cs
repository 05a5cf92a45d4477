/*
 * Holds one scene's board state between visits: the lists of monsters and cells, the edge objects,
 * the masks, and the counts of active aura and lock affixes. Most lists start empty, so a first
 * visit begins with nothing. The dictionaries and lists without an initializer start null, as do
 * doneTexture, maskMatrix, the corner objects and curSpecialScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The board state of a scene that GameData saves when leaving it and restores when coming back.
/// A new stack holds empty lists, so a scene entered the first time starts clean; the fields left
/// null keep the live values (GameData checks them).
/// </summary>
public class SceneStack
{
    public ArrayList monsterList = new ArrayList();
    public ArrayList gridList = new ArrayList();
    public ArrayList visiableMonsterList = new ArrayList();
    public List<MaskGrid> unblockGridList = new List<MaskGrid>();
    /// <summary>
    /// Holds cell positions as Vector2, like GameData.usableGridList, to which RuneStoneMono adds a
    /// freed cell.
    /// </summary>
    public List<Vector2> usableGridList = new List<Vector2>();
    public ArrayList puppetList = new ArrayList();
    public List<Monster> remoteMonsterList = new List<Monster>();
    public List<MonsterType> monsterAppearList = new List<MonsterType>();
    public List<MonsterBase> arenaMonsterList = new List<MonsterBase>();
    public ArrayList levelAutoWorkList = new ArrayList();
    public List<Vector2> openedGridList = new List<Vector2>();
    /// <summary>
    /// Sized to the largest board, so the flag array fits any scene whatever gridRows and gridCols
    /// hold.
    /// </summary>
    public bool[,] skullInfo = new bool[GameMacro.MaxGridRowNumber, GameMacro.MaxGridColNumber];
    public List<Actor> autoList = new List<Actor>();
    public List<AffixSkillBase> eventList = new List<AffixSkillBase>();

    public Dictionary<Vector2, GridOccupancyType> gridUsedList;
    public Dictionary<Vector2, List<Vector2>> gridEdgeUsedList;
    public List<Vector2> remoteMonsterGridList;
    public List<Vector2> trapClearGridList;
    public List<MonsterBase> remoteMonsterListBase = new List<MonsterBase>();
    public int curMonsterCount;
    public int gridRows = GameMacro.MaxGridRowNumber;
    public int gridCols = GameMacro.MaxGridColNumber;

    /// <summary>
    /// Board edge objects: one list per side, plus the four corners.
    /// </summary>
    public List<GameObject> topList = new List<GameObject>();
    public List<GameObject> bottomList = new List<GameObject>();
    public List<GameObject> leftList = new List<GameObject>();
    public List<GameObject> rightList = new List<GameObject>();
    public GameObject leftTop;
    public GameObject leftBottom;
    public GameObject rightTop;
    public GameObject rightBottom;

    public bool[,] doneTexture;
    public MaskExploreType[,] maskMatrix;

    /// <summary>
    /// One count per aura or lock affix kind, each zero in a new stack, so a first visit starts
    /// with no aura or lock counted.
    /// </summary>
    public int armorAllMonsterRefCount;
    public int atkAuraRefCount;
    public int exitGuardRefCount;
    public int guardAllMonsterRefCount;
    public int hitRateDecRefCount;
    public int hpRestoreLockRefCount;
    public int hurtAuraRefCount;
    public int lifeAuraRefCount;
    public int magicBottleLockRefCount;
    public int mbRestoreLockRefCount;
    public int mgAuraRefCount;
    public int mgSunderRefCount;
    public int mpRestoreLockRefCount;
    public int resistAuraRefCount;
    public int skillLockRefCount;
    public bool isLockAllGrids;

    public SpecialSceneAttribute curSpecialScene;
}
