// Kind of monster, as the monster table and the dialogue Lua name it; eUnknow is any plain monster.
public enum MonsterType
{
    eUnknow,
    eOgre,
    eWitch,
    eSubMonster1
}
