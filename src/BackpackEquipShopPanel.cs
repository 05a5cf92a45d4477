using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The equipment shop beside the bag. Its goods are plain slots; the one clicked last is Selected
/// and CommonTooltipButtons.OnBuyEquipClick buys it. The town shop keeps what was sold in
/// PlayerPrefs until the stock is refreshed.
/// </summary>
public class BackpackEquipShopPanel : MonoBehaviour
{
	public static bool isInitialed;
	private static bool needRefresh;

	public int goodsCount = 6;
	public List<BackpackSlot> equipSlotList = new List<BackpackSlot>();
	[System.NonSerialized]
	public BackpackSlot Selected;

	public static void SetRefresh(bool refresh)
	{
		needRefresh = refresh;
	}

	void Awake()
	{
		for (int i = equipSlotList.Count; i < goodsCount; i++)
		{
			equipSlotList.Add(BackpackInit.CreateSlot<BackpackSlot>(transform, "shop_equip_" + i));
		}
	}

	/// <summary>
	/// New goods when none were stocked or a refresh was asked for: mostly normal items, some
	/// magic and rare ones.
	/// </summary>
	public void Init(int level)
	{
		Selected = null;
		if (!isInitialed || needRefresh)
		{
			for (int i = 0; i < equipSlotList.Count; i++)
			{
				if (needRefresh)
				{
					PlayerPrefs.SetInt("EquipShopSold_" + i, 0);
				}
				float r = Random.value;
				EquipQuality quality = r < 0.1f ? EquipQuality.eRare : (r < 0.4f ? EquipQuality.eMagic : EquipQuality.eNormal);
				List<EquipAttribute> list = TreasureManager.CreateEquipAttributes(quality, 1);
				bool sold = level == 0 && PlayerPrefs.GetInt("EquipShopSold_" + i, 0) == 1;
				equipSlotList[i].attr = list.Count > 0 && !sold ? list[0] : null;
			}
			isInitialed = true;
			needRefresh = false;
		}
		foreach (BackpackSlot slot in equipSlotList)
		{
			slot.RefreshSlotByEquipAttr(true);
		}
	}

	/// <summary>
	/// Keeps whether the town shop's goods at index are still there (null: sold).
	/// </summary>
	public void SaveEquipAttrToLocal(int index, EquipAttribute attr)
	{
		PlayerPrefs.SetInt("EquipShopSold_" + index, attr == null ? 1 : 0);
	}
}
