/// <summary>
/// Twelve debuff kinds; inserting one mid-list shifts every later numeric value.
/// </summary>
public enum ActorDebuffState
{
    eAllAffixLose,
    eArmorSunder,
    eAtkDown,
    eBleed,
    eForceBeHurted,
    eFrost,
    eHpDown,
    ePetrochemical,
    ePoison,
    eSheep,
    eSleep,
    eStun
}
