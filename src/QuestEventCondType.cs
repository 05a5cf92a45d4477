// GameData resets values 1..104; DiabloScene reads floor ranges from names X_a_b among 62..103 (none yet).
public enum QuestEventCondType
{
    eNull,
    eDefault,
    eIsDisplayByEnter,
    eIsLevelCleared,
    eIsSatiGod,
    eKillMonster,
    eKillOgre,
    eNecAppear,
    eHasOldDiary,
    eHasRuneStone,
    eHeroAdventurer,
    eHeroVampire,
    eHeroWitch,
    eHeroAdventurerOrVampire,
    eBetrayalGod_GT_1,
    eBetrayalGod_GT_2,
    eFindWitchBody_GT_3,
    eNothingHappend_GT_20,
    eRuneStone_GT_1,
    eMax = 105
}
