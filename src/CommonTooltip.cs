/*
 * Keeps one persistent hub that owns every pop-up panel of the UI prefab and opens or closes each
 * through a Show method taking a show flag. It is reached through Instance, which loads the prefab
 * on first use, or is registered by Awake when placed in a scene; a second copy destroys itself.
 * Most Show methods copy their arguments into the panel's public fields before calling its Show,
 * and with false call UnShow and ignore the other arguments. The black mask is shared by all
 * panels and fades out only while CommonTooltipPanelBase.list is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CommonTooltip : MonoBehaviour
{
    /// <summary>
    /// The single live hub, set by Awake or by Instance and cleared by OnDestroy only when it still
    /// points at the object being destroyed.
    /// </summary>
    private static CommonTooltip mInstance;

    //提示弹出框
    public Camera uiCamera;
    //屏蔽点击的底板
    public UITweener blackMaskTween;
    //通关界面（包含游戏失败界面的层次）
    public GameOverUI gameOver;

    //battleItem战斗信息
    public CommonTooltipBattleItem battleItem;
    //装备信息界面
    public CommonTooltipEquipDetail equipDetail;
    //信息弹出框（整合那些简单的提示）
    public CommonTooltipHint hint;
    //游戏暂停界面
    public CommonTooltipPausePanel pausePanel;
    //药剂信息详情
    public CommonTooltipProp propPanel;
    //技能信息提示框
    public CommonTooltipSkill skillPanel;
    //屏幕浮动提示框
    public CommonToolTipToast toast;
    //墓碑弹出框
    public CommonTooltipTombStone tombStoneTip;
    //宝箱里面的物品信息
    public CommonTooltipTreasureBox treasureBox;
    //祭坛
    public CommonTooltipGodBox selectBox;

    public CommonTooltipMonster monsterTip;

    public PointModifyInit pointModify;
    public CommonTooltipXbowDirection xBowDirection;

    public CommonTooltipLoading loading;
    public CommonTooltipInstalRuneStone instalRuneStone;


    public CommonTooltipBackItemDetail backpackItemDetail;
    public CommonTooltipPoem poemPanel;

    public CommonTooltipSetting settingPanel;
    public CommonTooltipHeroStatus heroStatusPanel;
    //鼠标
    public UIPanel cursorPanel;
    //地牢战报章的一小节
    public CommonTooltipDungeonReward dungeonRewardPanel;

    public CommonTooltipDangerous dangerousPanel;
    public CommonTooltipCarrayOverPanel carryOverPanel;
    public Transform normalPanel;

    /// <summary>
    /// Builds the hub lazily from the prefab at GameData's path for "common_tooltip", keeps it
    /// across scene loads, hides every panel and the toast, clears the loading view and turns the
    /// cursor panel on. If the asset is missing, null is returned and each later access tries the
    /// load again.
    /// </summary>
    public static CommonTooltip Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject asset = Resources.Load(GameData.GetPrefabPath("common_tooltip"), typeof(GameObject)) as GameObject;
                if (asset != null)
                {
                    // When the prefab root is active, Instantiate already runs the clone's Awake,
                    // which claims mInstance and calls ClearAll; the lines below repeat that and
                    // add the loading and cursor setup that Awake does not do.
                    GameObject metaInGameObj = (GameObject) GameObject.Instantiate(asset);
                    mInstance = metaInGameObj.GetComponent<CommonTooltip>();
                    GameObject.DontDestroyOnLoad(metaInGameObj);
                    mInstance.ClearAll();
                    mInstance.loading.Clear();
                    mInstance.cursorPanel.gameObject.SetActive(true);
                }
            }
            return mInstance;
        }
    }

    /// <summary>
    /// The first instance claims the static and survives scene loads; a later copy, such as one
    /// placed in a newly loaded scene, destroys its own GameObject so one hub handles input and
    /// panels.
    /// </summary>
    void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
            GameObject.DontDestroyOnLoad(gameObject);
            ClearAll();
        }
        else
        {
            GameObject.Destroy(gameObject);
        }
    }

    /// <summary>
    /// Escape opens settings only when no pop-up panel is open and the backpack is absent or
    /// closed; the extra buttons show only while Hero.instance is set.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!IsAlertViewOpen())
            {
                if (BackpackInit.GetInstance() == null || (BackpackInit.GetInstance() != null && (!BackpackInit.GetInstance().isOpen)))
                {
                    ShowSetting(true, Hero.instance != null);
                }
            }
        }
    }

    /// <summary>
    /// Clears the static, when this is the live copy, so the next Instance access rebuilds from
    /// the prefab.
    /// </summary>
    void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
    }

    /// <summary>
    /// Pattern shared by the Show methods: the panel's fields are filled before Show so they are in
    /// place when it opens; with show false only UnShow runs and the other arguments are ignored.
    /// </summary>
    public void ShowSkillTip(bool show, string skillName, string skillDetail, string iconName, bool isNew, int slotIndex)
    {
        if (show)
        {
            skillPanel.mSkillName = skillName;
            skillPanel.mDetail = skillDetail;
            skillPanel.mIconName = iconName;
            skillPanel.mIsNew = isNew;
            skillPanel.mSlotIndex = slotIndex;
            skillPanel.Show();
        }
        else
        {
            skillPanel.UnShow();
        }
    }

    /// <summary>
    /// A panel recorded as CommonTooltipPanelBase.currentPanel counts as open; Update relies on
    /// this so Escape does not put the settings panel over another pop-up.
    /// </summary>
    public bool IsAlertViewOpen()
    {
        return CommonTooltipPanelBase.currentPanel != null;
    }

    public void ShowMonsterTip(bool show, Monster monster, bool isNew)
    {
        if (show)
        {
            // A null monster with show true returns without opening or closing anything;
            // ShowPropTip and ShowEquipDetail treat a null attribute the same way.
            if (monster == null)
            {
                return;
            }
            monsterTip.mMonsterAttr = monster;
            monsterTip.mIsNew = isNew;
            monsterTip.Show();
        }
        else
        {
            monsterTip.UnShow();
        }
    }


    /// <summary>
    /// The battle item panel hides each icon whose atlas is null or whose sprite name is empty, so
    /// the second icon may be left out with secondAtlas null.
    /// </summary>
    public void ShowBattleItem(bool show, string name, string detail, UIAtlas firstAtlas, string firstIconName, UIAtlas secondAtlas, string secondIconName = null, bool isNew = false)
    {
        if (show)
        {
            battleItem.mName = name;
            battleItem.mDetail = detail;
            battleItem.mFirstAtlas = firstAtlas;
            battleItem.mFirstSpriteName = firstIconName;

            battleItem.mSecondAtlas = secondAtlas;
            battleItem.mSecondSpriteName = secondIconName;

            battleItem.mIsNew = isNew;
            battleItem.Show();
        }
        else
        {
            battleItem.UnShow();
        }
    }

    public void ShowPropTip(bool show, PropAttribute attr, bool needDrop, int index, int useCount)
    {
        if (show)
        {
            if (attr == null)
            {
                return;
            }
            propPanel.attr = attr;
            propPanel.mIndex = index;
            propPanel.propUseCount = useCount;
            propPanel.needDrop = needDrop;
            propPanel.Show();
        }
        else
        {
            propPanel.UnShow();
        }
    }

    /// <summary>
    /// The script is only written on show, so it stays on the panel after hiding; the treasure box
    /// buttons read it from the panel to report the choice before hiding.
    /// </summary>
    public void ShowTreasureBox(bool show, TreasureBoxMainGame treasureBoxScript)
    {
        if (show)
        {
            treasureBox.mTreasureBoxScript = treasureBoxScript;
            treasureBox.Show();
        }
        else
        {
            treasureBox.UnShow();
        }
    }

    public void ShowMagicBottle()
    {
    }

    public void ShowEquipDetail(bool show, EquipAttribute equipAttr, int displayPrice)
    {
        if (show)
        {
            if (equipAttr == null)
            {
                return;
            }
            this.equipDetail.displayPrice = displayPrice;
            this.equipDetail.equipAttr = equipAttr;
            this.equipDetail.Show();
        }
        else
        {
            equipDetail.UnShow();
        }
    }

    //按钮需要自己实现
    public void ShowHintTip(bool show, string name, string detail, string confirmText, string cancelText, UnityEngine.Object target)
    {
        if (show)
        {
            hint.mName = name;
            hint.mDetail = detail;
            hint.mConfirmText = confirmText;
            hint.mCancelText = cancelText;
            // target later receives OnHintButtonClick with 0 for confirm or 1 for cancel from
            // CommonTooltipButtons; the hide path leaves it in place, which lets those handlers
            // hide the hint first and still read it.
            hint.target = target;
            hint.Show();
        }
        else
        {
            hint.UnShow();
        }
    }

    //Menu Panel 显示隐藏
    public void ShowPauseMenu(bool show)
    {
        if (show)
        {
            pausePanel.Show();
        }
        else
        {
            pausePanel.UnShow();
        }
    }

    public void ShowTempleTip(TempleAttribute attr)
    {
    }

    public void ShowNewSkill(HeroSkillAttribute attr)
    {
    }

    //属性点
    public void ShowPointModify(bool show)
    {
        if (show)
        {
            pointModify.Show();
        }
        else
        {
            pointModify.UnShow();
        }
    }

    //祭坛信息
    public void ShowGodBox(bool show, UIAtlas atlas, string iconName, string detail, int costMoney, UnityEngine.Object target)
    {
        if (show)
        {
            selectBox.mAtlas = atlas;
            selectBox.mIconName = iconName;
            selectBox.mDetail = detail;
            selectBox.costCoin = costMoney;
            selectBox.mTarget = target;
            selectBox.Show();
        }
        else
        {
            selectBox.UnShow();
        }
    }

    //英雄状态界面
    public void ShowHeroStatus(bool show)
    {
        if (show)
        {
             heroStatusPanel.Show();
        }
        else
        {
            heroStatusPanel.UnShow();
        }
    }

    //系统设置界面
    public void ShowSetting(bool show, bool withButtons)
    {
        if (show)
        {
            // Stored as the panel's showButtons; Update passes whether Hero.instance exists.
            settingPanel.showButtons = withButtons;
            settingPanel.Show();
        }
        else
        {
            settingPanel.UnShow();
        }
    }

    //地下城战报
    public void ShowDungeonReward(bool show, List<BonusAttribute> list)
    {
        if (show)
        {
            dungeonRewardPanel.attributes = list;
            dungeonRewardPanel.Show();
        }
        else
        {
            dungeonRewardPanel.UnShow();
        }
    }


    public void ShowCarryOverPanel(bool show)
    {
        if (show)
        {
            carryOverPanel.Show();
        }
        else
        {
            carryOverPanel.UnShow();
        }
    }

    /// <summary>
    /// Showing does not restart a running fade-in while the mask is already active; a running
    /// fade-out is turned back.
    /// </summary>
    public void ShowMask(bool show, float delay = 0)
    {
        if (show)
        {
            // Only an inactive mask is reset to its first frame and given the new delay; an active
            // one just has PlayForward called, keeping whatever delay it had.
            if (!blackMaskTween.gameObject.activeSelf)
            {
                blackMaskTween.gameObject.SetActive(true);

                blackMaskTween.delay = delay;
                blackMaskTween.ResetToBeginning();
                blackMaskTween.PlayForward();
            }
            else
            {
                blackMaskTween.PlayForward();
            }
        }
        else
        {
            // With two panels stacked, closing one leaves the other in
            // CommonTooltipPanelBase.list, so the mask stays; a mask that is already inactive is
            // left alone.
            if (blackMaskTween.gameObject.activeSelf && CommonTooltipPanelBase.list.Count == 0)
            {
                blackMaskTween.delay = delay;
                blackMaskTween.PlayReverse();
                StartCoroutine(DisappearMask());
            }

        }
    }

    /// <summary>
    /// Waits the tween duration before deactivating so the reverse fade can finish; delay is not
    /// added, so a nonzero delay can cut the fade short. A panel opened meanwhile keeps the mask.
    /// </summary>
    private IEnumerator DisappearMask()
    {
        yield return new WaitForSeconds(blackMaskTween.duration);
        if (CommonTooltipPanelBase.list.Count == 0)
        {
            blackMaskTween.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides every panel and the mask by deactivating their GameObjects directly, without UnShow
    /// and without touching CommonTooltipPanelBase state; the toast, loading, cursor and normal
    /// panels are not affected here.
    /// </summary>
    public void ClearPanelBases()
    {
        blackMaskTween.gameObject.SetActive(false);
        gameOver.gameObject.SetActive(false);
        battleItem.gameObject.SetActive(false);
        equipDetail.gameObject.SetActive(false);
        hint.gameObject.SetActive(false);
        pausePanel.gameObject.SetActive(false);
        propPanel.gameObject.SetActive(false);
        skillPanel.gameObject.SetActive(false);
        tombStoneTip.gameObject.SetActive(false);
        treasureBox.gameObject.SetActive(false);
        selectBox.gameObject.SetActive(false);
        monsterTip.gameObject.SetActive(false);
        pointModify.gameObject.SetActive(false);
        xBowDirection.gameObject.SetActive(false);
        instalRuneStone.gameObject.SetActive(false);
        backpackItemDetail.gameObject.SetActive(false);
        poemPanel.gameObject.SetActive(false);
        heroStatusPanel.gameObject.SetActive(false);
        settingPanel.gameObject.SetActive(false);
        dungeonRewardPanel.gameObject.SetActive(false);
        dangerousPanel.gameObject.SetActive(false);
        carryOverPanel.gameObject.SetActive(false);
    }

    public void ClearToast()
    {
        toast.gameObject.SetActive(false);
    }

    /// <summary>
    /// Called on creation by Awake and Instance, so the hub starts with nothing visible.
    /// </summary>
    public void ClearAll()
    {
        ClearToast();
        ClearPanelBases();
    }

    /// <summary>
    /// A click on the mask goes to the first entry of CommonTooltipPanelBase.list, which decides
    /// what to do; the battle item panel ignores it, and with the list empty nothing happens.
    /// </summary>
    public void OnBlackMaskClick()
    {
        if (CommonTooltipPanelBase.list.Count > 0)
        {
            CommonTooltipPanelBase.list[0].OnBgMaskClick();
        }
    }

    //调整信息框弹出位置
    void AdjustTipPosition(Transform objTransform, float width, float height, ToolTipAlignType align, float extraX, float extraY)
    {
        Vector3 mousePos = Input.mousePosition;
        objTransform.position = mInstance.uiCamera.ScreenToWorldPoint(mousePos);
        Vector3 pos = objTransform.localPosition;

        //设计的UI框体大小 1024 * 768 rect是外框的一半
        float rectWidth = 512f;
        float rectHeight = 384f;

        // The bounds are half of these half-sizes: x from -256 to 256 and y from -192 to 192.
        float rectRightX = rectWidth / 2;
        float rectLeftX = -rectWidth / 2;

        float rectUpY = rectHeight / 2;
        float rectDownY = -rectHeight / 2;

        float offsetX = 0;
        float offsetY = 0;
        switch (align)
        {
            // eCenter picks the side by fit: at pos.x 200 with width 100, 300 is past 256, so
            // offsetX is -50 and the box spans 100 to 200, ending at the cursor; otherwise it
            // opens to the right.
            case ToolTipAlignType.eCenter:
                if (pos.x + width > rectRightX)
                {
                    offsetX = -width / 2;
                }
                else
                {
                    offsetX = width / 2;
                }

                float delta = pos.y + width / 2 - rectUpY;
                if (delta > 0)
                {
                    offsetY = -delta;
                }
                else
                {
                    delta = pos.y - height / 2 - rectDownY;
                    if (delta < 0)
                    {
                        offsetY = -delta;
                    }
                }
                break;
            // Example for eLeft with height 100: at pos.y 170 the top edge would be 220, 28 past
            // 192, so offsetY is -28; at pos.y -170 the top fits and the bottom edge -220 is 28
            // below -192, so offsetY is 28. An offsetX of -50 for width 100 puts the box's right
            // edge at the cursor.
            case ToolTipAlignType.eLeft:
                offsetX = -width / 2;

                float left = pos.y + height / 2 - rectUpY;
                if (left > 0)
                {
                    offsetY = -left;
                }
                else
                {
                    left = pos.y - height / 2 - rectDownY;
                    if (left < 0)
                    {
                        offsetY = -left;
                    }
                }
                break;
            case ToolTipAlignType.eRight:
                offsetX = width / 2;
                
                float right = pos.y + height / 2 - rectUpY;
                if (right > 0)
                {
                    offsetY = -right;
                }
                else
                {
                    right = pos.y - height / 2 - rectDownY;
                    if (right < 0)
                    {
                        offsetY = -right;
                    }
                }
                break;
            // eTop and eBottom mirror the side cases: the box sits above or below the cursor and x
            // is clamped instead; width 200 at pos.x 200 gives 200 + 100 - 256 = 44, so offsetX is
            // -44.
            case ToolTipAlignType.eTop:
                offsetY = height / 2;

                float top = pos.x + width / 2 - rectRightX;
                if (top > 0)
                {
                    offsetX = -top;
                }
                else
                {
                    top = pos.x - width / 2 - rectLeftX;
                    if (top < 0)
                    {
                        offsetX = -top;
                    }
                }

                break;
            case ToolTipAlignType.eBottom:
                offsetY = -height / 2;

                float down = pos.x + width / 2 - rectRightX;
                if (down > 0)
                {
                    offsetX = -down;
                }
                else
                {
                    down = pos.x - width / 2 - rectLeftX;
                    if (down < 0)
                    {
                        offsetX = -down;
                    }
                }
                break;
            default:
                break;
        }
        objTransform.localPosition += new Vector3(offsetX + extraX, offsetY + extraY, 0);
    }


    /// <summary>
    /// hasPrice decides whether the price row shows; costMagic picks the magic or soul icon for
    /// costNum, which is shown either way.
    /// </summary>
    public void ShowBackpackItemDetail(bool show, UIAtlas atlas, string iconName, string name, string detail, bool hasPrice, int price, bool costMagic, int costNum)
    {
        if (show)
        {
            backpackItemDetail.mAtlas = atlas;
            backpackItemDetail.mIconName = iconName;
            backpackItemDetail.mName = name;
            backpackItemDetail.mDetail = detail;
            backpackItemDetail.mHasPrice = hasPrice;
            backpackItemDetail.mPrice = price;
            backpackItemDetail.mCostMagic = costMagic;
            backpackItemDetail.mCost = costNum;
            backpackItemDetail.Show();
        }
        else
        {
            backpackItemDetail.UnShow();
        }
    }

    public void ShowDangerous(bool show)
    {
        // Switches the panel's GameObject directly rather than through Show and UnShow as the
        // other panels do, and skips SetActive when the state already matches.
        if (dangerousPanel.gameObject.activeSelf != show)
        {
            dangerousPanel.gameObject.SetActive(show);
        }
    }

    /// <summary>
    /// By default a toast stays up for 3 seconds; a new toast replaces the text and restarts the
    /// timer.
    /// </summary>
    public void ShowToast(string str, float delay = 3)
    {
        toast.Show(str, delay);
    }

    public void ShowLoading(string levelName, bool closeWallAnimate, bool openWallAnimate, OnChangeSceneBefore before = null)
    {
        loading.Show(levelName, closeWallAnimate, openWallAnimate, before);
    }

    public void ShowInstalRuneStone(bool show, string name, string detail, UnityEngine.Object target)
    {
        if (show)
        {
            instalRuneStone.mName = name;
            instalRuneStone.mDetail = detail;
            instalRuneStone.mTarget = target;
            instalRuneStone.Show();
        }
        else
        {
            instalRuneStone.UnShow();
        }
    }

    public void ShowGameOver(bool isShow, bool isGameOver = false)
    {
        if (isShow)
        {
            // CommonTooltipPanelBase.Clear runs before Show and after UnShow, so the shared panel
            // state is reset on entering and again on leaving the game-over screen.
            CommonTooltipPanelBase.Clear();
            gameOver.isGameOver = isGameOver;
            gameOver.Show();
        }
        else
        {
            gameOver.UnShow();
            CommonTooltipPanelBase.Clear();
        }
    }

    public void ShowPoem(bool show)
    {
        if (show)
        {
            poemPanel.Show();
        }
        else
        {
            poemPanel.UnShow();
        }
    }

    public void ShowTurnPropView(PropUI prop)
    {
    }

    public void ShowTombStoneTip(bool show, int hp, int mp, EquipAttribute equip1, EquipAttribute equip2, GameObject obj)
    {
        if (show)
        {
            tombStoneTip.mHp = hp;
            tombStoneTip.mMp = mp;
            tombStoneTip.mEquipAttr1 = equip1;
            tombStoneTip.mEquipAttr2 = equip2;
            tombStoneTip.mTombObj = obj;
            tombStoneTip.Show();
        }
        else
        {
            tombStoneTip.UnShow();
        }
    }

    public void ShowXbowDirection(bool show, BallistaAuxiliary xBow)
    {
        if (show)
        {
            xBowDirection.xBow = xBow;
            xBowDirection.Show();
        }
        else
        {
            xBowDirection.UnShow();
        }
    }



}
