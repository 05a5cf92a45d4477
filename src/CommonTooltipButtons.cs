/*
 * Handlers for buttons inside the tooltip panels, which CommonClickButton can call by name through
 * reflection. Slot handlers act on BackpackSlot.mClickSlot only when its exact type matches,
 * resetting the shared selection before acting; close handlers hide their panel through
 * CommonTooltip.Instance. Hint and treasure box buttons call a method by name on a stored target,
 * passing 1 or 0.
 */
using System;
using System.Reflection;
using UnityEngine;

public class CommonTooltipButtons : CommonClickButton
{
    //卸下装备按钮点击
    public void OnDropEquipClick()
    {
        // GetType equality rejects subclasses as well as other slot kinds; the slot is kept in a
        // local because SetClickSlotNone resets the shared selection before OnRightButtonClick
        // runs.
        if (BackpackSlot.mClickSlot != null && BackpackSlot.mClickSlot.GetType() == typeof(BackpackEquipSlot))
        {
            BackpackSlot s = BackpackSlot.mClickSlot;
            BackpackSlot.SetClickSlotNone();
            s.OnRightButtonClick();
        }
    }

    //商店购入装备按钮
    public void OnBuyEquipClick()
    {
        Hero h = Hero.getInstance();
    
        // Buying needs a selected shop slot, an equip that BackpackSlot.IsEquipExist accepts and a
        // free backpack place (a null in itemList); failing any of these, or having too few gold
        // coins, plays the wrong sound.
        if (BackpackInit.Instance.equipShopPanel.Selected != null &&
            BackpackSlot.IsEquipExist(BackpackInit.Instance.equipShopPanel.Selected.attr) && h.itemList.Contains(null))
        {
            // The price is the sale price passed through GameData.EquipCostConvert; coins equal to
            // it are enough.
            int sale = GameData.EquipCostConvert(BackpackInit.Instance.equipShopPanel.Selected.attr.GetSalePrice());
            if (sale <= GameData.userProperty.goldCoins)
            {
                // When curLvlPoint is 0, the saved shop entry at the selected slot's index is set
                // to null.
                if (GameData.curLvlPoint == 0)
                {
                    int index = BackpackInit.Instance.equipShopPanel.equipSlotList.IndexOf(BackpackInit.Instance.equipShopPanel.Selected);
                    BackpackInit.Instance.equipShopPanel.SaveEquipAttrToLocal(index, null);
                }

                // A deep clone goes into the backpack so the shop's attribute object is not
                // shared; the id returned by the database insert is written onto the clone.
                EquipAttribute attribute = BackpackInit.Instance.equipShopPanel.Selected.attr.DeepClone();
                int userEquipId = EquipDatabase.InsertOne(h.userHeroId, attribute);
                attribute.userEquipId = userEquipId;
                attribute.owner = h;
                EquipBaseAttribute.UpdatePriceById(attribute.id);

                // The return of AddItem2Backpack indexes itemSlotList directly, then coins are
                // taken and the shop slot is emptied and deselected.
                int empty = h.AddItem2Backpack(attribute);
                BackpackInit.Instance.itemSlotList[empty].attr = attribute;
                BackpackInit.Instance.itemSlotList[empty].RefreshSlotByEquipAttr();
                GameData.userProperty.goldCoins -= sale;
                BackpackInit.Instance.RefreshAttrbuite();

                BackpackInit.Instance.equipShopPanel.Selected.attr = null;
                BackpackInit.Instance.equipShopPanel.Selected.RefreshSlotByEquipAttr();
                BackpackInit.Instance.equipShopPanel.Selected = null;
            }
            else
            {
                AudioManager.GetInstance().PlayWrong();
            }
        }
        else
        {
            AudioManager.GetInstance().PlayWrong();
        }
    }

    //丢弃装备按钮
    public void OnThrowEquipClick()
    {
        // Clears the hero's backpack place, deletes the equip from the database, empties the slot,
        // drops any drag in progress and calls UICursor.Clear.
        if (BackpackSlot.mClickSlot != null && BackpackSlot.mClickSlot.GetType() == typeof(BackpackItemSlot))
        {
            BackpackItemSlot slot = BackpackSlot.mClickSlot as BackpackItemSlot;
            BackpackSlot.SetClickSlotNone();

            Hero h = Hero.getInstance();
            h.itemList[slot.itemPosition] = null;
            EquipDatabase.DeleteEquip(h, slot.attr);
            slot.attr = null;
            slot.RefreshSlotByEquipAttr();
            BackpackSlot.mDraggedSlot = null;
            UICursor.Clear();
            AudioManager.GetInstance().PlayThrowEquip();
        }
    }

    //装备
    public void OnEquipButtonClick()
    {
        if (BackpackSlot.mClickSlot != null && BackpackSlot.mClickSlot.GetType() == typeof(BackpackItemSlot))
        {
            BackpackSlot s = BackpackSlot.mClickSlot;
            BackpackSlot.SetClickSlotNone();
            s.OnRightButtonClick();
        }
    }

    //出售
    public void OnSellClick()
    {
        // Same body as OnEquipButtonClick, so the result depends on the slot's OnRightButtonClick.
        if (BackpackSlot.mClickSlot != null && BackpackSlot.mClickSlot.GetType() == typeof(BackpackItemSlot))
        {
            BackpackSlot s = BackpackSlot.mClickSlot;
            BackpackSlot.SetClickSlotNone();
            s.OnRightButtonClick();
        }
    }
    //放入熔炉
    public void OnPutintoFuranceClick()
    {
        if (BackpackSlot.mClickSlot != null && BackpackSlot.mClickSlot.GetType() == typeof(BackpackItemSlot))
        {
            BackpackSlot s = BackpackSlot.mClickSlot;
            BackpackSlot.SetClickSlotNone();
            s.OnRightButtonClick();
        }
    }

    public void OnBattleItemCloseClick()
    {
        CommonTooltip.Instance.ShowBattleItem(false, null, null, null, null,null, null, false);
    }

    public void OnHintOkClick()
    {
        // The hint is hidden first; its target survives because the hide path does not overwrite
        // it, so it can still be read on the next line.
        CommonTooltip.Instance.ShowHintTip(false, null, null, null, null, null);
        //反射方法
        InvokeMethod(CommonTooltip.Instance.hint.target, "OnHintButtonClick", 0);
    }

    public void OnHintCancelClick()
    {
        CommonTooltip.Instance.ShowHintTip(false, null, null, null, null, null);
        //反射方法
        InvokeMethod(CommonTooltip.Instance.hint.target, "OnHintButtonClick", 1);
    }

    /// <summary>
    /// Calls a public method with that name on target, passing index as its single argument; a null
    /// target or missing method is ignored.
    /// </summary>
    private void InvokeMethod(UnityEngine.Object target, string methodName, int index)
    {
        if (target != null)
        {
            Type type = target.GetType();
            MethodInfo m = type.GetMethod(methodName);
            if (m != null)
            {
                m.Invoke(target, new object[] { index });
            }
        }
    }

    public void OnPropCloseBtnClick()
    {
        CommonTooltip.Instance.ShowPropTip(false, null, true, 0, 0);
    }

    public void OnSkillTipCloseBtnClick()
    {
        CommonTooltip.Instance.ShowSkillTip(false, null, null, null, false, 0);
    }

    public void OnTreasureBoxTakeAllClick()
    {
        // onTreasureBoxBtnClick receives 1 for take all and 0 for close, before the panel is
        // hidden.
        InvokeMethod(CommonTooltip.Instance.treasureBox.mTreasureBoxScript, "onTreasureBoxBtnClick", 1);
        CommonTooltip.Instance.ShowTreasureBox(false, null);
    }

    public void OnTreasureBoxCloseClick()
    {
        InvokeMethod(CommonTooltip.Instance.treasureBox.mTreasureBoxScript, "onTreasureBoxBtnClick", 0);
        CommonTooltip.Instance.ShowTreasureBox(false, null);
    }

    public void OnMonsterTipCloseClick()
    {
        CommonTooltip.Instance.ShowMonsterTip(false, null, false);
    }

    public void OnTatooCloseBtnClick()
    {
    }
}
