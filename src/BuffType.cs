/// <summary>
/// Whether a skill's effect helps or harms its target.
/// </summary>
public enum BuffType
{
    eBuff,
    eDebuff
}
