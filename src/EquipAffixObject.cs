/*
 * Serializable result row for one equipment at one affix level, holding the allowed prefix and
 * suffix counts and whether each count met its minimum.
 */
using UnityEngine;

using System;
using System.Xml.Serialization;

[System.Serializable]
public class EquipAffixObject
{
    public int equipId;
    public string name = "equip";
    public int prefixNum;
    public int suffixNum;
    public bool isHasPrefix = true;
    public bool isHasSuffix = true;
    public int affixLvl;		// 存在那些数量不足的提词缀等级
}
