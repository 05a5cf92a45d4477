// Size of a monster's art; eNormal asks the factory for the size the monster table gives.
public enum MonsterSizeType
{
    eNormal,
    eSmall,
    eMedium,
    eLarge
}
