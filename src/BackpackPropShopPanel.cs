using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The prop shop beside the bag: a few props of the drop pool, each bought with gold straight
/// into the prop bar.
/// </summary>
public class BackpackPropShopPanel : MonoBehaviour
{
	public static bool isInited;
	private static bool needRefresh;

	public int goodsCount = 4;
	public List<UIButton> goodsButtons = new List<UIButton>();
	[HideInInspector]
	public List<PropAttribute> goods = new List<PropAttribute>();

	public static void SetRefresh(bool refresh)
	{
		needRefresh = refresh;
	}

	void Awake()
	{
		for (int i = goodsButtons.Count; i < goodsCount; i++)
		{
			int index = i;
			goodsButtons.Add(BackpackInit.CreateButton(transform, "shop_prop_" + i, delegate { Buy(index); }));
		}
	}

	/// <summary>
	/// The prop's own price (PropAttribute.price), less the shop's discount.
	/// </summary>
	public int GetPrice(PropAttribute attr)
	{
		return GameData.EquipCostConvert(attr.price);
	}

	public void Init(int level)
	{
		if (!isInited || needRefresh)
		{
			List<PropAttribute> pool = new List<PropAttribute>();
			foreach (PropAttribute attr in GameData.propPool.Values)
			{
				if (attr.isInDropPool)
				{
					pool.Add(attr);
				}
			}
			goods.Clear();
			while (goods.Count < goodsCount && pool.Count > 0)
			{
				int r = Random.Range(0, pool.Count);
				goods.Add(pool[r]);
				pool.RemoveAt(r);
			}
			isInited = true;
			needRefresh = false;
		}
		for (int i = 0; i < goodsButtons.Count; i++)
		{
			bool has = i < goods.Count && goods[i] != null;
			goodsButtons[i].gameObject.SetActive(has);
			if (has)
			{
				goodsButtons[i].GetComponent<UILabel>().text = goods[i].name + " " + GetPrice(goods[i]);
			}
		}
	}

	public void Buy(int index)
	{
		PropAttribute attr = goods[index];
		int price = attr != null ? GetPrice(attr) : 0;
		// A right click shows the prop's detail with its price and soul cost instead of buying it.
		if (attr != null && UICamera.currentTouchID == -2)
		{
			CommonTooltip.Instance.ShowBackpackItemDetail(true, null, attr.spriteName, attr.name, attr.detail, true, price, false, attr.GetFullCost());
			return;
		}
		if (attr != null && GameData.userProperty.goldCoins >= price && PropUIManager.AddPropBy(attr))
		{
			GameData.userProperty.goldCoins -= price;
			goods[index] = null;
			Singleton2Mono<AudioManager>.GetInstance().PlayMoneySold();
			Init(BackpackInit.Instance.level);
			BackpackInit.Instance.RefreshAttrbuite();
		}
		else
		{
			Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
		}
	}
}
