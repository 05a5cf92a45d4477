using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The backpack screen: the hero's bag and worn equipment, opened as the bag itself or with a
/// shop, a furnace or the tattoo view beside it (type). One copy lives across scenes.
/// </summary>
public class BackpackInit : MonoBehaviour
{
	private static BackpackInit mInstance;

	[HideInInspector]
	public bool isOpen;
	[HideInInspector]
	public BackpackType type = BackpackType.eBackpack;
	// The floor the shops stock for (0 in town).
	[HideInInspector]
	public int level;

	public GameObject panel;
	public List<BackpackItemSlot> itemSlotList = new List<BackpackItemSlot>();
	public List<BackpackEquipSlot> equipSlotList = new List<BackpackEquipSlot>();

	public BackpackEquipShopPanel equipShopPanel;
	public BackpackPropShopPanel propShopPanel;
	public BackpackSkillShopPanel skillShopPanel;
	public BackpackTatooPanel tatooPanel;
	public BackpackFuranceEquipPanel furnaceEquipPanel;

	public UILabel goldLabel;
	public UILabel freeSlotLabel;
	public BackpackCameraFx cameraFx;
	public BattlePageSwitchWeaponDisplay switchBtn1;
	public BattlePageSwitchWeaponDisplay switchBtn2;
	public GameObject fxPanel;

	/// <summary>
	/// The live copy, made on first use.
	/// </summary>
	public static BackpackInit Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = FindObjectOfType<BackpackInit>();
				if (mInstance == null)
				{
					mInstance = new GameObject("backpack").AddComponent<BackpackInit>();
				}
			}
			return mInstance;
		}
	}

	/// <summary>
	/// The live copy, or null while none was made.
	/// </summary>
	public static BackpackInit GetInstance()
	{
		return mInstance;
	}

	void Awake()
	{
		mInstance = this;
		DontDestroyOnLoad(gameObject);
		// Without a scene the slots are made here: the bag's unlocked positions and one equipment
		// slot per EquipSlot (the index is the slot type), and its close button.
		if (itemSlotList.Count == 0)
		{
			for (int i = 0; i < GameMacro.UnlockedItemSlotCount; i++)
			{
				BackpackItemSlot slot = CreateSlot<BackpackItemSlot>(panel.transform, "item_slot_" + i);
				slot.itemPosition = i;
				itemSlotList.Add(slot);
			}
		}
		if (equipSlotList.Count == 0)
		{
			for (int i = 0; i <= (int)EquipSlot.eNull; i++)
			{
				BackpackEquipSlot slot = CreateSlot<BackpackEquipSlot>(panel.transform, "equip_slot_" + ((EquipSlot)i).ToString().Substring(1));
				slot.slotType = (EquipSlot)i;
				equipSlotList.Add(slot);
			}
		}
		CreateButton(panel.transform, "closeBtn", delegate { Close(true); });
		ShowPanels();
		cameraFx.gameObject.SetActive(false);
	}

	void OnDestroy()
	{
		if (mInstance == this)
		{
			mInstance = null;
		}
	}

	public static T CreateSlot<T>(Transform parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localScale = Vector3.one;
		return go.AddComponent<T>();
	}

	/// <summary>
	/// A goods button of a shop panel, with its label.
	/// </summary>
	public static UIButton CreateButton(Transform parent, string name, EventDelegate.Callback onClick)
	{
		UIButton button = CreateSlot<UIButton>(parent, name);
		button.gameObject.AddComponent<UILabel>();
		EventDelegate.Add(button.onClick, onClick);
		return button;
	}

	/// <summary>
	/// Opens the screen as type; the shops fill their goods for the current level.
	/// </summary>
	public void Show(BackpackType type)
	{
		this.type = type;
		isOpen = true;
		ShowPanels();
		switch (type)
		{
			case BackpackType.eEquipShop:
				equipShopPanel.Init(level);
				break;
			case BackpackType.ePropShop:
				propShopPanel.Init(level);
				break;
			case BackpackType.eSkillShop:
				skillShopPanel.Init();
				break;
			case BackpackType.eTatoo:
				tatooPanel.Init();
				break;
			case BackpackType.eFurnaceEquip:
			case BackpackType.eFurnaceRuneStone:
				furnaceEquipPanel.Clear();
				break;
		}
		InitBackpackInfo();
	}

	public void Close(bool playSound)
	{
		if (playSound && isOpen)
		{
			Singleton2Mono<AudioManager>.GetInstance().PlayDoorClose();
		}
		isOpen = false;
		BackpackSlot.mDraggedSlot = null;
		BackpackSlot.SetClickSlotNone();
		UICursor.Clear();
		if (type == BackpackType.eTatoo)
		{
			tatooPanel.Close();
		}
		furnaceEquipPanel.Clear();
		ShowPanels();
	}

	// The bag while open, and beside it the panel of the type.
	void ShowPanels()
	{
		panel.SetActive(isOpen);
		equipShopPanel.gameObject.SetActive(isOpen && type == BackpackType.eEquipShop);
		propShopPanel.gameObject.SetActive(isOpen && type == BackpackType.ePropShop);
		skillShopPanel.gameObject.SetActive(isOpen && type == BackpackType.eSkillShop);
		tatooPanel.gameObject.SetActive(isOpen && type == BackpackType.eTatoo);
		furnaceEquipPanel.gameObject.SetActive(isOpen && (type == BackpackType.eFurnaceEquip || type == BackpackType.eFurnaceRuneStone));
	}

	/// <summary>
	/// A new scene starts with the screen closed; the weapon-set buttons show only in the dungeon.
	/// </summary>
	public void Reset(bool isInDungeon)
	{
		Close(false);
		cameraFx.gameObject.SetActive(false);
		switchBtn1.gameObject.SetActive(isInDungeon);
		switchBtn2.gameObject.SetActive(isInDungeon);
		if (Hero.getInstance() != null)
		{
			InitBackpackInfo();
		}
	}

	public void SetLevel(int level)
	{
		this.level = level;
	}

	/// <summary>
	/// Reads the hero's bag and worn equipment into the slots.
	/// </summary>
	public void InitBackpackInfo()
	{
		for (int i = 0; i < itemSlotList.Count; i++)
		{
			itemSlotList[i].itemPosition = i;
		}
		RefreshAll();
	}

	public void RefreshAll()
	{
		Hero hero = Hero.getInstance();
		for (int i = 0; i < itemSlotList.Count; i++)
		{
			itemSlotList[i].attr = i < hero.itemList.Count ? hero.itemList[i] as EquipAttribute : null;
			itemSlotList[i].RefreshSlotByEquipAttr(true);
		}
		for (int i = 0; i < equipSlotList.Count; i++)
		{
			equipSlotList[i].attr = i < hero.equipList.Count ? hero.equipList[i] as EquipAttribute : null;
			equipSlotList[i].RefreshSlotByEquipAttr(true);
		}
		switchBtn1.Show(hero.equipList[(int)EquipSlot.eMainHand] as EquipAttribute);
		RefreshAttrbuite();
	}

	public void RefreshAttrbuite()
	{
		goldLabel.text = GameData.userProperty != null ? GameData.userProperty.goldCoins.ToString() : "0";
		freeSlotLabel.text = Hero.getInstance().GetNullItemSlotCount().ToString();
	}

	/// <summary>
	/// The item's detail with its price: what the shop asks for its goods, what it pays for the
	/// hero's items. compare is the worn item of the same slot.
	/// </summary>
	public void ShowEquipTip(bool show, EquipAttribute attr = null, EquipAttribute compare = null)
	{
		CommonTooltip.Instance.ShowEquipDetail(false, null, 0);
		if (!show)
		{
			return;
		}
		int price = 0;
		if (type == BackpackType.eEquipShop && equipShopPanel.Selected != null && equipShopPanel.Selected.attr == attr)
		{
			price = GameData.EquipCostConvert(attr.GetSalePrice());
		}
		else if (type == BackpackType.eEquipShop || type == BackpackType.ePropShop)
		{
			price = attr.GetPrice();
		}
		CommonTooltip.Instance.equipDetail.compareAttr = compare;
		CommonTooltip.Instance.ShowEquipDetail(true, attr, price);
	}
}
