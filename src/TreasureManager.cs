using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fills treasure boxes. A treasure class (tcId) of 0 drops nothing; any other gives coins by the
/// level and a chance of equipment, better in an advanced (elite or boss) box. Items are copies of
/// the equipment table (GameData.equipList) with the rolled quality and, for magic and rare
/// items, rolled affixes.
/// </summary>
public class TreasureManager : EquipPackage
{
    protected static Dictionary<EquipQuality, List<EquipAttribute>> poolMap = new Dictionary<EquipQuality, List<EquipAttribute>>();

    /// <summary>
    /// Forgets the item pools, so they are read from the table again.
    /// </summary>
    public static void Reset()
    {
        poolMap.Clear();
    }

    /// <summary>
    /// A monster's drop: its floor's loot plus the monster's tokens.
    /// </summary>
    public static void FillBox(MonsterBase monster, int tcId, TreasureBoxAttr attr, List<EquipAttribute> extra)
    {
        FillBox(GameData.curLvlPoint, tcId, attr, extra);
        if (tcId > 0)
        {
            attr.tokenCoins += monster.tokenCoins;
        }
    }

    public static void FillBox(int level, int tcId, TreasureBoxAttr attr, List<EquipAttribute> extra)
    {
        if (tcId > 0)
        {
            int lvl = Mathf.Max(1, level);
            if (Random.value < 0.6f)
            {
                attr.coinNum += Random.Range(lvl, lvl * 3 + 1);
            }
            float equipRate = attr.isAdvanceBox ? 0.5f : 0.15f;
            for (int i = attr.isAdvanceBox ? 2 : 1; i > 0; i--)
            {
                if (Random.value < equipRate)
                {
                    attr.equipList.AddRange(CreateEquipAttributes(RandomQuality(attr.isAdvanceBox), 1));
                }
            }
        }
        if (extra != null)
        {
            attr.equipList.AddRange(extra);
        }
    }

    protected static EquipQuality RandomQuality(bool isAdvance)
    {
        float r = Random.value;
        if (r < (isAdvance ? 0.2f : 0.05f))
        {
            return EquipQuality.eRare;
        }
        return r < (isAdvance ? 0.6f : 0.3f) ? EquipQuality.eMagic : EquipQuality.eNormal;
    }

    /// <summary>
    /// num random items of the quality; items of that quality in the table first, else any item.
    /// </summary>
    public static List<EquipAttribute> CreateEquipAttributes(EquipQuality quality, int num)
    {
        List<EquipAttribute> pool;
        if (!poolMap.TryGetValue(quality, out pool))
        {
            pool = GameData.equipList.FindAll(e => e.quality == quality);
            if (pool.Count == 0)
            {
                pool = new List<EquipAttribute>(GameData.equipList);
            }
            if (pool.Count > 0)
            {
                poolMap[quality] = pool;
            }
        }
        List<EquipAttribute> list = new List<EquipAttribute>();
        for (int i = 0; i < num && pool.Count > 0; i++)
        {
            EquipAttribute equip = pool[Random.Range(0, pool.Count)].DeepClone();
            equip.quality = quality;
            // Magic items get a prefix and a suffix, rare ones two of each (as EquipAffixVerify
            // checks), from those the templete rows allow at the floor's affix level.
            int count = quality == EquipQuality.eRare ? 2 : (quality == EquipQuality.eMagic ? 1 : 0);
            int affixLvl = Mathf.Max(1, GameData.curLvlPoint);
            equip.prefixList.AddRange(PickAffixes(EquipDatabase.GetAllowedPrefixes(affixLvl, equip), count));
            equip.suffixList.AddRange(PickAffixes(EquipDatabase.GetAllowedSuffixes(affixLvl, equip), count));
            list.Add(equip);
        }
        return list;
    }

    /// <summary>
    /// count different affixes of the pool, each with its value rolled and fixed.
    /// </summary>
    protected static List<A> PickAffixes<A>(List<A> pool, int count) where A : AffixBaseAttribute
    {
        List<A> list = new List<A>();
        while (list.Count < count && pool.Count > 0)
        {
            int r = Random.Range(0, pool.Count);
            MakeEffectValue(ref pool[r].minVal, ref pool[r].maxVal);
            list.Add(pool[r]);
            pool.RemoveAt(r);
        }
        return list;
    }
}
