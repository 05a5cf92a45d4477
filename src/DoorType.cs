/// <summary>
/// Kind of door. eUnknow is 0, so a DoorType that was never set reads as eUnknow.
/// </summary>
public enum DoorType
{
    eUnknow,
    eExit
}
