using System.Collections.Generic;

/// <summary>
/// The name, text and icon of a debuff state.
/// </summary>
public class DebuffInfoAttribute : DbObjectBase<DebuffInfoAttribute>
{
    public ActorDebuffState state;
    public string name;
    public string detail;
    public string iconName;

    public static Dictionary<ActorDebuffState, DebuffInfoAttribute> GetInfoList()
    {
        return ReadMap<ActorDebuffState>("state");
    }
}
