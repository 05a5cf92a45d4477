/// <summary>
/// The kinds of cause a hero's death can be given, six in all.
/// </summary>
public enum HeroDieType
{
    eMonsterAttack,
    eTrap,
    eLuckyCoin,
    eDropMode,
    eGod,
    eEvent
}
