// What lies under a fog mask; eUnknow is an empty cell.
public enum MaskGridBindType
{
    eUnknow,
    eMonster,
    eTrap,
    eBlood,
    eProp,
    eTerrain,
    eAuxiliary,
    eNpc,
    eGod,
    eEventNpc,
    eHint,
    eTombStone,
    eSavior,
    eDoor,
    eMainScene,
    eSubSceneCommon,
    eSubSceneArena,
    eSubSceneCarnival,
    eSubSceneTurnOver
}
