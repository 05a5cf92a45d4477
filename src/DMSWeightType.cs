// Rows of the dms_weight table (stored as ints).
public enum DMSWeightType
{
    eHpRate,
    eMagic,
    eMb,
    eProp,
    eEquip,
    eGeneralMonster,
    eEliteMonsterFix,
    eRemoteMonsterFix,
    eRandomItem,
    ePalace,
    eFurnace,
    eBusinessman,
    eTemple
}
