using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Editor tools that turn the design XML files (Application.dataPath/Xml_work/NAME.xml) into
/// tables: the affix requirement templates here, and rows of plain Row elements (Rows2Table).
/// </summary>
public class Xml2Sqlite
{
    public static string GetXmlPath(string name)
    {
        return Application.dataPath + "/Xml_work/" + name + ".xml";
    }

    /// <summary>
    /// EquipPrefixTemplete.xml into the EquipPrefixTemplete table.
    /// </summary>
    public static void EquipPrefixTempleteWork()
    {
        EquipPrefixTemplete templete = XmlWork.Load<EquipPrefixTemplete>(GetXmlPath("EquipPrefixTemplete"));
        if (templete != null)
        {
            SaveRequires("EquipPrefixTemplete", templete.rows);
        }
    }

    /// <summary>
    /// EquipSuffixTemplete.xml into the EquipSuffixTemplete table.
    /// </summary>
    public static void EquipSuffixTempleteWork()
    {
        EquipSuffixTemplete templete = XmlWork.Load<EquipSuffixTemplete>(GetXmlPath("EquipSuffixTemplete"));
        if (templete != null)
        {
            SaveRequires("EquipSuffixTemplete", templete.rows);
        }
    }

    /// <summary>
    /// One requirement row per valid column of each affix row.
    /// </summary>
    protected static void SaveRequires(string table, List<RowAttribute> rows)
    {
        DbManager db = DbManagerEx.GetInstance();
        db.Execute("DELETE FROM " + table);
        foreach (RowAttribute row in rows)
        {
            foreach (ColAttribute col in row.GetColList())
            {
                db.Execute("INSERT INTO " + table + " (affixId, reqEquipType, reqWeaponAtkRange, reqEquipClassType, reqEquipSubType, reqWeaponByHand, reqEquipQuality, reqAffixLevel)"
                    + " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)", row.affix_id, col.req_equip_type, col.req_weapon_atk_range,
                    col.req_equip_class_type, col.req_equip_sub_type, col.req_weapon_by_hand, col.req_equip_quality, col.req_affix_level);
            }
        }
        db.Save();
        Debug.Log(table + " <= " + rows.Count + " rows");
    }

    /// <summary>
    /// Replaces the table's rows with the file's Row elements; each child element of a Row is a
    /// column (its name) and its value. The table is made when it does not exist (TEXT columns).
    /// </summary>
    public static void Rows2Table(string xmlName, string table)
    {
        string path = GetXmlPath(xmlName);
        if (!XmlWork.CheckExist(path))
        {
            Debug.Log("no xml => " + path);
            return;
        }
        XmlDocument doc = new XmlDocument();
        doc.Load(path);
        XmlNodeList rows = doc.GetElementsByTagName("Row");
        DbManager db = DbManagerEx.GetInstance();
        for (int i = 0; i < rows.Count; i++)
        {
            List<string> columns = new List<string>();
            List<object> values = new List<object>();
            foreach (XmlNode node in rows[i].ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    columns.Add(node.Name);
                    values.Add(node.InnerText);
                }
            }
            string[] names = new string[columns.Count];
            for (int c = 0; c < names.Length; c++)
            {
                names[c] = "@p" + c;
            }
            if (i == 0)
            {
                db.Execute("CREATE TABLE IF NOT EXISTS " + table + " (" + string.Join(" TEXT, ", columns.ToArray()) + " TEXT)");
                db.Execute("DELETE FROM " + table);
            }
            db.Execute("INSERT INTO " + table + " (" + string.Join(", ", columns.ToArray()) + ") VALUES (" + string.Join(", ", names) + ")", values.ToArray());
        }
        db.Save();
        Debug.Log(table + " <= " + rows.Count + " rows");
    }
}
