using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The XML report of EquipAffixVerify: one Row per equipment and affix level that falls short.
/// </summary>
public class EquipAffixInfo
{
    [XmlElement("Row")]
    public List<EquipAffixObject> rows = new List<EquipAffixObject>();
}
