/*
 * Suffix table with the same Row layout as the prefix table, read from repeated Row elements.
 */
using UnityEngine;

using System.Xml.Serialization;
using System.Collections.Generic;

public class EquipSuffixTemplete
{
	[XmlElement("Row")]
	public List<RowAttribute> rows;

	public EquipSuffixTemplete()
	{
	}
}
