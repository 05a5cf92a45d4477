/*
 * Drives one item-bar button. Awake registers the button in PropUIManager's slot list and hides it
 * until an item is assigned. Init then builds the item's skill from propAttr.type and binds it to
 * the hero. A left click either applies the skill at once (self or all targets) or stores it in
 * the static currentSkill/currentObj pair and opens direction selection. SetMonster or SetGrid
 * later apply that stored skill to the picked target, and ClearSelectProp resets the shared state.
 * A right click or long press shows the tooltip.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// PropUI 是道具栏中的一个道具按钮
/// 道具的属性 从 PropAttribute 中获取
/// 道具的功能 从PropSkillBase中获取
/// </summary>
public class PropUI : ObjectBase
{
    /// <summary>
    /// Slot position in PropUIManager.mPropsBtn; PropHotKey matches it against the pressed key
    /// number minus one.
    /// </summary>
    public int propIndex = 0;
    public PropType propType = 0;
    public PropAttribute propAttr = null;
    public UISprite sprite = null;
    protected PropSkillBase propSkill = null;
    /// <summary>
    /// Static and shared by all buttons, so only one item at a time can be waiting for a target.
    /// </summary>
    protected static PropSkillBase currentSkill;
    protected static GameObject currentObj;
    protected ConvertDeal convertDeal = null;

    public static PropSkillBase GetCurrentSkill()
    {
        return currentSkill;
    }

    //当前左键选中、正在等待选择目标的道具
    public static PropUI GetCurrentProp ()
    {
        if (currentObj == null)
        {
            return null;
        }
        return currentObj.GetComponent<PropUI>();
    }

    public PropSkillBase GetPropSkill ()
    {
        return propSkill;
    }

    protected override void Awake()
    {
        PropUIManager.SetPropAt(propIndex, this.gameObject);
        // An inactive button counts as an empty slot for PropUIManager.GetEmptyPropContainer.
        this.gameObject.SetActive(false);
    }

    public void CheckSoulEnough ()
    {
        // Full colour needs an attribute, a type other than eNone and a full cost no higher than
        // the current magic value; for example, cost 30 with value 25 greys the button.
        if (propAttr != null && propAttr.type != PropType.eNone && propAttr.GetFullCost() <= MagicBltUI.MagicVal())
        {
            sprite.color = Color.white;
        }
        else
        {
            sprite.color = new Color(0.125f, 0.125f, 0.125f);
        }
    }

    void OnLongPress()
    {
        // 长按后显示道具提示
        OnRightClick();
    }

    /// <summary>
    /// Drops the selection without calling EndDirection, unlike ClearSelectProp.
    /// </summary>
    public static void Uninit()
    {
        currentObj = null;
        currentSkill = null;
    }

    //左键点击道具：直接使用，或开始选择目标；不能使用时输出提示
    public void OnLeftClick ()
    {
        // Outside the tutorial scene the click does nothing while curLvlPoint is 0 or less or no
        // skill was built.
        if (GameData.curSceneType != SceneType.eTutorial && (GameData.curLvlPoint <= 0 || this.propSkill == null))
        {
            return;
        }
        string tip = string.Empty;
        // CheckIsTrigger fills tip with the reason for refusal, which is shown for 3 seconds along
        // with the wrong sound.
        if (!propSkill.CheckIsTrigger(ref tip))
        {
            CommonTooltip.Instance.ShowToast(tip, 3.0f);
            Singleton2Mono<AudioManager>.GetInstance ().PlayWrong ();
            return;
        }

        // Targeting is checked in order: self, all, grid, then monsters. Self and all apply at
        // once and set isPropUsed. Grid and monster only store the selection and wait for SetGrid
        // or SetMonster.
        if (propSkill.isTargetSelf)
        {
            propSkill.SetTarget(propSkill.owner);
            GameData.isPropUsed = true;
        }
        else if (propSkill.isTargetAll)
        {
            propSkill.SetTarget(null);
            GameData.isPropUsed = true;
        }
        else if (propSkill.isTargetGrid)
        {
            currentSkill = this.propSkill;
            currentObj = this.gameObject;
            // Grid targets are offered on battleLayer0 from the usable tile list.
            GameData.GetCurrentSkillLayerScript().BeginDirection(TileGrid.GetUsableTileGridList(), "battleLayer0", DirectionLayerSkillType.eProp);
        }
        else
        {
            // Monster targets come from the skill's own filter and are shown on battleLayer2.
            List<Monster> targetList = propSkill.GetAvailableMonsters();
            currentSkill = this.propSkill;
            currentObj = this.gameObject;
            GameData.GetCurrentSkillLayerScript().BeginDirection(targetList, "battleLayer2", DirectionLayerSkillType.eProp);
        }
    }

    //右键道具栏的道具，点击显示Tips
    public void OnRightClick ()
    {
        // The tip is shown when there is no backpack, when it is closed, or when it is open as the
        // item shop; any other open backpack suppresses it.
        bool showTip = false;
        if (BackpackInit.GetInstance () == null)
        {
            showTip = true;
        }
        else if (!BackpackInit.GetInstance ().isOpen || (BackpackInit.GetInstance ().isOpen &&
            BackpackInit.GetInstance().type == BackpackType.ePropShop))
        {
            showTip = true;
        }
        else
        {
            showTip = false;
        }
        if (showTip)
        {
            // Reads the remaining use count from propSkill, so Init must already have run.
            CommonTooltip.Instance.ShowPropTip(true, propAttr, true, propIndex, propSkill.GetLeftUseCount());
        }           
    }

    void OnClick()
    {
        Debug.Log("click");
        // Clicks are ignored while hero actions or monster attacks are still running. During a
        // guide, a click only advances the guide.
        if (!Hero.isActionsAllOk || !MonsterBase.isAllAttacksDone)
        {
            return;
        }
        if (GameData.CheckInGuide())
        {
            GameData.ExecNextGuide();
            return;
        }
        // A right button released this frame means the tip; any other click is treated as a left
        // click.
        if (Input.GetMouseButtonUp(1))
        {
            OnRightClick();
        }
        else
        {
            this.OnLeftClick();
        }
    }

    //给道具附加初始属性的方法，如owner
    public void Init()
    {
        // Requires propAttr to be set first. The factory may return null, which leaves propSkill
        // null.
        this.propSkill = PropSkillFactory.GenerateByType(propAttr.type);
        if (this.propSkill != null)
        {
            this.propSkill.btnObj = this;
            this.propSkill.SetSkillAttr(propAttr);
            this.propSkill.SetOwner(Hero.getInstance());
        }
    }
    //对选中的怪物使用当前道具
    public static bool SetMonster(Monster monster)
    {
        // Returns false when selection has ended (no monster, or the skill accepted the target)
        // and true while the item is still waiting for a target.
        if (monster == null)
        {
            ClearSelectProp();
            return false;
        }
        if (currentSkill != null)
        {
            bool ret = true;
            if (currentSkill.SetTarget(monster))
            {
                ClearSelectProp();
                GameData.isPropUsed = true;
                ret = false;
            }

            // If the cursor still rests on the monster, its hover handler runs again.
            if (UICamera.hoveredObject == monster.gameObject)
            {
                monster.OnCursorOn();
            }
            return ret;
        }
        return true;
    }
    //对选中的格子使用当前道具
    public static bool SetGrid(GridBase grid)
    {
        if (grid == null)
        {
            ClearSelectProp();
            return false;
        }
        if (currentSkill != null)
        {
            if (currentSkill.SetGrid(grid))
            {
                ClearSelectProp();
                GameData.isPropUsed = true;
                return false;
            }
        }
        return true;
    }

    //确认弹框点击第一个按钮后，随机播放一种特效
    public void OnAlertViewBtnClick (AlertViewButton btn)
    {
        // Only the first button acts, picking one of two effects with equal chance.
        if (btn.index == 0)
		{
			Hero hero = Hero.getInstance();
			float randSkillID = UnityEngine.Random.Range(0.0f, 1f);
			if (randSkillID <= 0.5f)
                SkillFxManager.ShowNextRoundMonsterAttackFx();
			else
				SkillFxManager.ShowBadValueFx();
        }
    }

    //清除当前选中的道具
    public static void ClearSelectProp()
    {
        currentSkill = null;
        GameData.GetCurrentSkillLayerScript().EndDirection();
        currentObj = null;
    }

    public static void PropHotKey (int index)
    {
        // Keys are 1-based and slots are 0-based, so key 1 maps to slot 0. Pressing the key of the
        // item already waiting for a target cancels it. Otherwise the selection is cleared and the
        // slot goes through OnClick with all its checks.
        index--;
        foreach (GameObject child in PropUIManager.mPropsBtn)
        {
            if (child != null && child.activeSelf)
            {
                PropUI prop = child.GetComponent<PropUI>();
                if (prop.propIndex == index)
                {
                    if (prop.propSkill != currentSkill)
                    {
                        ClearSelectProp();
                        prop.OnClick();
                    }
                    else
                    {
                        ClearSelectProp();
                    }
                }
            }
        }
    }
}
