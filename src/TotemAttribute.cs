/*
 * Holds a totem's name and detail text, read from its table into a map keyed by TotemType.
 */
using System.Collections.Generic;

/// <summary>
/// A totem's texts.
/// </summary>
public class TotemAttribute : DbObjectBase<TotemAttribute>
{
    public TotemType type;
    public string name;
    public string detail;

    public static Dictionary<TotemType, TotemAttribute> GetTotemMap()
    {
        return ReadMap<TotemType>("type");
    }
}
