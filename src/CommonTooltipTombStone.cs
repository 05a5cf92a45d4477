/*
 * Shows the HP, MP and up to two items held by a tombstone, and lets the player collect them.
 * Begin fills the labels and shows a slot for each item that exists. Confirm checks backpack
 * space, then grants the HP and MP, adds the items, destroys the tomb object and sets the HeroGift
 * preference to null. On both branches it unlocks the achievement and closes.
 */
using UnityEngine;

public class CommonTooltipTombStone : CommonTooltipPanelBase 
{
	[HideInInspector]
	public int mHp;
	[HideInInspector]
	public int mMp;
	[HideInInspector]
	public EquipAttribute mEquipAttr1;
	[HideInInspector]
	public EquipAttribute mEquipAttr2;
	
	[HideInInspector]
	public GameObject mTombObj;
	
	public UILabel hpLabel;
	public UILabel mpLabel;
	
	public BackpackItemSlot slot1;
	public BackpackItemSlot slot2;
	public UIGrid grid;
	
	protected override void Begin ()
	{
		base.Begin ();
		hpLabel.text = mHp.ToString();
		mpLabel.text = mMp.ToString();
		
		if(BackpackSlot.IsEquipExist(mEquipAttr1))
		{
			slot1.gameObject.SetActive(true);
			slot1.attr = mEquipAttr1;
			slot1.RefreshSlotByEquipAttr(true);
		}
		else
		{
			slot1.gameObject.SetActive(false);
		}
		
		if(BackpackSlot.IsEquipExist(mEquipAttr2))
		{
			slot2.gameObject.SetActive(true);
			slot2.attr = mEquipAttr2;
			slot2.RefreshSlotByEquipAttr(true);
		}
		else
		{
			slot2.gameObject.SetActive(false);
		}
		
		grid.Reposition();
	}
	
	public override void OnBgMaskClick ()
	{
	}
	
	public void OnConfirmClick()
	{
        Hero hero = Hero.getInstance();
        // Each existing item needs one empty backpack slot. Two items with one free slot play the
        // error sound and show a toast, and nothing is granted.
        int neededSlots = 0;
        if (BackpackSlot.IsEquipExist(mEquipAttr1))
        {
            neededSlots++;
        }
        if (BackpackSlot.IsEquipExist(mEquipAttr2))
        {
            neededSlots++;
        }

        int freeSlots = hero.GetNullItemSlotCount();
        
        if (neededSlots > freeSlots)
        {
			Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            CommonTooltip.Instance.ShowToast(Localization.Get("at_not_enough_backpack_slot"), 3.0f);
        }
        else
        {
			Singleton2Mono<AudioManager>.GetInstance().PlayGetTomb();
			if (mEquipAttr1 != null)
			{
				Debug.Log("equip1 name => " + mEquipAttr1.name);
			}
			if (mEquipAttr2 != null)
			{
				Debug.Log("equip2 name => " + mEquipAttr2.name);
			}
            hero.IncreaseMP(mMp);
            hero.IncHp(mHp);
			
			GetEquip(hero,mEquipAttr1);
			GetEquip(hero,mEquipAttr2);
            // The tomb object is destroyed only after its contents are granted.
            NGUITools.Destroy(mTombObj);

            PlayerPrefs.SetString("HeroGift", null);
        }

		Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH44);

		UnShow();
	}
	
	public void OnCancelClick()
	{
		UnShow();
	}
	
	/// <summary>
	/// 拿到物品
	/// </summary>
	protected void GetEquip(Hero hero, EquipAttribute equip)
	{
		// Skips a null hero, a missing item, or an item that ExistEquipmentById finds on the hero.
		// Otherwise it stores the item in the database and records the returned id before adding
		// the item to the backpack.
		if(hero != null && BackpackSlot.IsEquipExist(equip) && !hero.ExistEquipmentById(equip))
		{
			int userEquipId = EquipDatabase.InsertOne(hero.userHeroId, equip);
			equip.userEquipId = userEquipId;
			equip.owner = hero;
			hero.AddItem2Backpack(equip);
		}
	}		
}
