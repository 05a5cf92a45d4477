using System.Collections.Generic;

/// <summary>
/// The name, text and icon of a buff state.
/// </summary>
public class BuffInfoAttribute : DbObjectBase<BuffInfoAttribute>
{
    public ActorBuffState state;
    public string name;
    public string detail;
    public string iconName;

    public static Dictionary<ActorBuffState, BuffInfoAttribute> GetInfoList()
    {
        return ReadMap<ActorBuffState>("state");
    }
}
