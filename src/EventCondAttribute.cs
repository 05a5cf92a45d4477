/// <summary>
/// A condition of an event: the flag must have this value.
/// </summary>
public class EventCondAttribute
{
    public int id;
    public int eventId;
    public QuestEventCondType type;
    public bool cond;
}
