/*
 * A treasure box tile. A box with no equipment, coins above 0 and no tokens counts as coin-only:
 * it shows a coin animation and is collected on one click. Other boxes spawn an opening animation,
 * show the open effect, and after 0.25 seconds show the contents view. onTreasureBoxBtnClick with
 * index 1 picks everything up and cleans up the animation.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using CommunityExpress;

public class TreasureBoxMainGame : GridBase
{
    public UISprite boxSprite;  
    /// <summary>
    /// Holds the opening animation spawned by the last left click; it is null until a non-coin box
    /// is opened.
    /// </summary>
    protected GameObject treasureBox;

    private bool isOpeningBox = false;
    public TreasureBoxAttr attr = new TreasureBoxAttr();
    public GameObject moneyAnimate;

    public static string GetTreasureObjName(int row, int col)
    {
        return "treasure_box_" + row.ToString() + col.ToString();
    }

    private void Start()
    {
        // For example, 0 equipment, 30 coins and 0 tokens shows coins; adding 1 token shows a box
        // instead.
        if (attr.equipList.Count == 0 && attr.coinNum > 0 && attr.tokenCoins == 0)
        {
            boxSprite.spriteName = "money_icon_shadow";
            boxSprite.gameObject.SetActive(false);
            moneyAnimate.SetActive(true);
        }
        else if (attr.isAdvanceBox)
        {
            boxSprite.spriteName = "box_gold";
        }
        // The sprite is resized after a possible name change.
        boxSprite.MakePixelPerfect();
    }

    public override void OnLeftClick()
    {
        // Clicks are ignored during the 0.25-second wait before the contents appear.
        if (isOpeningBox)
        {
            return;
        }

        if (attr.equipList.Count == 0 && attr.coinNum > 0 && attr.tokenCoins == 0)
        {
            // Collecting the coin-only box destroys it on the spot and records its tile in
            // GameData.usableGridList once, skipping duplicates.
            SkillFxManager.PlayGetCoin(this.transform.localPosition, attr.coinNum);
            NGUITools.Destroy(this.gameObject);

            EventManager.CheckEventTriggerByType(QuestEventType.eOnTheRoadToRich);

            if (GameData.usableGridList.IndexOf(this.MatrixPos) == -1)
            {
                GameData.usableGridList.Add(this.MatrixPos);
            }
        }
        else
        {
            GameObject fxPrefab;
            if (attr.isAdvanceBox)
            {
                fxPrefab = Resources.Load(GameData.GetPropFxPath("gold_box_ani")) as GameObject;
            }
            else
            {
                fxPrefab = Resources.Load(GameData.GetPropFxPath("box_ani")) as GameObject;
            }
            GameObject oFx = GameObject.Instantiate(fxPrefab) as GameObject;
            oFx.transform.parent = this.transform.parent;
            oFx.transform.localPosition = this.transform.localPosition;
            oFx.transform.localScale = this.transform.localScale;
            // The animation takes the same name GetTreasureObjName would give, for example
            // treasure_box_23.
            oFx.name = "treasure_box_" + ((int)MatrixPos.x).ToString() + ((int)MatrixPos.y).ToString();
            
            treasureBox = oFx;
            
            GameObject showFxObj = SkillFxManager.ShowOpenBoxFx(this.transform.localPosition);
            StartCoroutine(ShowBoxContent(showFxObj));
        }
    }

    public override void OnRightClick()
    {
    }

    private IEnumerator ShowBoxContent(GameObject fxObj)
    {
        // This runs before the first yield, so the guard is already set when OnLeftClick returns.
        isOpeningBox = true;

        yield return new WaitForSeconds(0.25f);

        ObjectBase.ShowTreasureBoxAlertView(this);
        isOpeningBox = false;
    }

    /// <summary>
    /// 1 means pickup
    /// </summary>
    /// <param name="index"></param>
    public void onTreasureBoxBtnClick(int index)
    {
        // The box is destroyed only if PickTreasures succeeds. In custom maps the opening
        // animation is also hidden.
        if (index == 1)
        {
            Debug.Log("捡起全部");
            Hero hero = Hero.getInstance();
            if (hero.PickTreasures(attr))
            {
                NGUITools.Destroy(this.gameObject);
                if (GameData.isCustomMap)
                {
                    treasureBox.SetActive(false);
                }
            }
        }

        // This runs for every index after any pickup. If the box attribute still reports contents,
        // the opening animation is destroyed.
        if (attr.equipList.Count > 0 || attr.coinNum > 0 || attr.tokenCoins > 0)
        {
            NGUITools.Destroy(treasureBox);
        }
    }
}
