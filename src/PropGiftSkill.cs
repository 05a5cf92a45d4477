/*
 * Self-targeted prop that turns its own button into a random other prop. DoWork picks from a
 * cached list of every GameData.propPool entry except ePropGift, writes the pick into the PropUI
 * on btnObj, reinitialises it and updates the sprite. EndWork is overridden to do nothing, and
 * Reset clears the cache.
 */
using System.Collections.Generic;
using UnityEngine;

public class PropGiftSkill : PropSkillBase {

    public static List<PropAttribute> baseList;

	public PropGiftSkill()
    {
        isTargetSelf = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if (!base.CheckIsTrigger(ref tips))
        {
            return false;
        }
        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        // Built once and kept across uses until Reset sets it back to null, so pool changes made
        // in between are not picked up.
        if (baseList==null)
        {
            baseList = new List<PropAttribute>();
            foreach (PropType type in GameData.propPool.Keys)
            {
                if (type!= PropType.ePropGift)
                {
                    baseList.Add(GameData.propPool[type]);
                }
            }
        }
        int index = Random.Range(0, baseList.Count);
        PropAttribute toAttr = baseList[index];
        PropUI propUI = btnObj.GetComponent<PropUI>();
        if (propUI!=null)
        {
            propUI.propAttr = toAttr;
            propUI.Init();
            UISprite sprite = btnObj.GetComponent<UISprite>();
            sprite.spriteName = propUI.propAttr.spriteName;
            propUI.CheckSoulEnough();
            return true;
        }
        return false;
    }

    public override void EndWork()
    {
    }

    public static void Reset()
    {
        baseList = null;
    }
}
