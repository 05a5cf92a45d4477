/*
 * XML-serializable shape of an affix requirement table. Each Row holds an affix id and up to seven
 * requirement columns. GetColList returns only the columns that are present and have every field
 * set.
 */
using UnityEngine;

using System;
using System.Xml.Serialization;
using System.Collections.Generic;

[System.Serializable]
public class ColAttribute
{
    public string req_equip_type;
    public string req_weapon_atk_range;
    public string req_equip_class_type;

    public string req_equip_sub_type;
    public string req_weapon_by_hand;
    public string req_equip_quality;

    public string req_affix_level;

    /// <summary>
    /// True only when all seven strings are non-null. An empty string still counts as set.
    /// </summary>
    public bool CheckValid()
    {
        return this.req_equip_type != null
             && this.req_weapon_atk_range != null
             && this.req_equip_class_type != null
             && this.req_equip_sub_type != null
             && this.req_weapon_by_hand != null
             && this.req_equip_quality != null
             && this.req_affix_level != null;
    }
}

[System.Serializable]
public class RowAttribute
{
    public int affix_id;

    public ColAttribute Col1;
    public ColAttribute Col2;
    public ColAttribute Col3;
    public ColAttribute Col4;
    public ColAttribute Col5;
    public ColAttribute Col6;
    public ColAttribute Col7;

    /// <summary>
    /// Looks up Col1 to Col7 by name through reflection, in order, skipping columns that are null
    /// or incomplete, so the result holds 0 to 7 entries. Renaming these fields would make them
    /// silently skipped.
    /// </summary>
    public List<ColAttribute> GetColList()
    {
        List<ColAttribute> list = new List<ColAttribute>();
        for (int i = 1; i <= 7; i++)
        {
            string colName = "Col" + i.ToString();
            System.Reflection.FieldInfo fieldInfo = this.GetType().GetField(colName);
            ColAttribute col = null;
            if (fieldInfo != null)
            {
                col = (ColAttribute)fieldInfo.GetValue(this);
            }
            if (col != null && col.CheckValid())
            {
                list.Add((ColAttribute)fieldInfo.GetValue(this));
            }
        }
        return list;
    }
}

public class EquipPrefixTemplete
{
	/// <summary>
	/// Serializes each row as a repeated Row element directly under the root, with no wrapping list
	/// element.
	/// </summary>
	[XmlElement("Row")]
	public List<RowAttribute> rows;

	public EquipPrefixTemplete()
	{
	}
}
