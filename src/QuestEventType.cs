/// <summary>
/// Kinds of quest event; eUnknow, the first value, is the enum's default.
/// </summary>
public enum QuestEventType
{
    eUnknow,
    eArenaOnce,
    eAwaken,
    eEscapeFromCage,
    eHellKitchen2,
    eInBloodBath,
    eInDream,
    eMinionOfDemonRage2,
    eOgreChieftain,
    eOnTheRoadToRich,
    ePhylacteryOfLich,
    eResetMan2,
    eRoomOfOrcs2,
    eSoulSanctuary
}
