using System.Collections.Generic;

/// <summary>
/// A story event: the NPC and the dialogue conversation it plays, when it may trigger, and its
/// conditions. isAppearedOnce (0: plays again and again, 1: once and not yet, 2: played) is kept
/// in the table.
/// </summary>
public class EventAttribute : DbObjectBase<EventAttribute>
{
    public int id;
    public QuestEventType type;
    public string name;
    public string npcName;
    public string conversationName;
    public bool isRandom;
    public bool isInSubScene;
    public float triggerRate;
    public int isAppearedOnce;
    public bool isChecked;
    public List<EventCondAttribute> condList = new List<EventCondAttribute>();

    public void Save()
    {
        UpdateRow("id", "isAppearedOnce");
    }

    /// <summary>
    /// Readies the event to be played now: it is checked and its state saved.
    /// </summary>
    public void BuildScenarioBase()
    {
        isChecked = true;
        Save();
    }

    public static List<EventAttribute> GetEventsList()
    {
        List<EventAttribute> list = ReadAll(false);
        Dictionary<int, EventAttribute> byId = new Dictionary<int, EventAttribute>();
        foreach (EventAttribute attr in list)
        {
            byId[attr.id] = attr;
        }
        foreach (EventCondAttribute cond in DbObjectBase<EventCondAttribute>.Select(null))
        {
            if (byId.ContainsKey(cond.eventId))
            {
                byId[cond.eventId].condList.Add(cond);
            }
        }
        return list;
    }

    public static void ResetEvent()
    {
        Execute("UPDATE EventAttribute SET isAppearedOnce = 1 WHERE isAppearedOnce = 2");
    }
}
