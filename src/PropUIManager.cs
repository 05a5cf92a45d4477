/*
 * Keeps a static, fixed-length list of item-bar slots, one entry per position up to
 * GameMacro.mPropMaxNumInGame, filled by PropUI.Awake through SetPropAt. A slot's active state is
 * its fill flag: an inactive GameObject is an empty slot, an active one holds an item. Adding
 * assigns the attribute to the slot's PropUI, runs Init to build the skill, sets the sprite and
 * activates the slot. Losing or clearing only deactivates. ReplaceProp shifts every item one slot
 * toward the end and returns the one pushed out. Apart from SetPropAt and ClearUseConditon, the
 * methods expect the list to exist already.
 */
using System.Collections.Generic;
using UnityEngine;

public class PropUIManager
{
    public static List<GameObject> mPropsBtn;
    public static void SetPropAt(int index, GameObject prop)
    {
        // The list is created on first registration with every entry null, so unregistered slots
        // stay null.
        if (mPropsBtn == null)
        {
            mPropsBtn = new List<GameObject>();
            for (int i = 0; i < GameMacro.mPropMaxNumInGame; i++)
            {
                mPropsBtn.Add(null);
            }
        }
        // The index must lie in 0 to max-1, or List throws.
        mPropsBtn[index] = prop;
    }

    static public GameObject GetEmptyPropContainer()
    {
        // Returns the lowest registered slot that is inactive, or null when all slots are full or
        // unregistered.
        for (int i = 0; i < GameMacro.mPropMaxNumInGame; i++)
        {
            GameObject child = mPropsBtn[i];
            if (child != null && !child.activeSelf)
            {
                return child;
            }
        }
        return null;
    }

    public static GameObject GetPropObj(int index)
    {
        // Only the upper bound is checked; a negative index makes List throw.
        if (index >= GameMacro.mPropMaxNumInGame)
        {
            return null;
        }
        return mPropsBtn[index];
    }

    public static string GetAllPropString()
    {
        // Builds a comma-joined list of the type names of the active slots, in slot order.
        string info = string.Empty;
        for (int i = 0; i < GameMacro.mPropMaxNumInGame; i++)
        {
            GameObject child = mPropsBtn[i];
            if (child != null && child.activeSelf)
            {
                PropUI prop = child.GetComponent<PropUI>();
                if (i > 0)
                {
                    info += ",";
                }
                info+=prop.propAttr.type.ToString();
            }
        }
        return info;
    }

    public static string GetAllLeftCountString()
    {
        string info = string.Empty;
        for (int i = 0; i < GameMacro.mPropMaxNumInGame; i++)
        {
            GameObject child = mPropsBtn[i];
            if (child != null && child.activeSelf)
            {
                PropUI prop = child.GetComponent<PropUI>();
                if (i > 0)
                {
                    info += ",";
                }
                // A slot without a skill still adds its separator, so entries stay aligned with
                // GetAllPropString.
                PropSkillBase skill = prop.GetPropSkill();
                if (skill != null)
                {
                    info += skill.GetLeftUseCount().ToString();
                }
            }
        }
        return info;
    }

    public static int GetCurPropCount()
    {
        int num = 0;
        for (int i = 0; i < GameMacro.mPropMaxNumInGame; i++)
        {
            GameObject child = mPropsBtn[i];
            if (child != null && child.activeSelf)
            {
                num ++;
            }
        }
        return num;
    }

    public static bool AddPropBy(PropAttribute attr, int leftCount = 0)
    {
        // Returns false when the bar has no empty slot or attr is null.
        GameObject emptyContainer = GetEmptyPropContainer();
        if (emptyContainer == null || attr == null)
        {
            return false;
        }

        PropUI propUI = emptyContainer.GetComponent<PropUI>();          
        if (propUI != null)
        {
            propUI.propType = attr.type;
            propUI.propAttr = attr;
            Debug.Log("prop =>" + attr.type.ToString());
            // Init must come before the use-count calls, because it creates the skill they read.
            propUI.Init();
            // A positive leftCount overrides the skill's remaining uses and is also stored in the
            // attribute. Zero or less copies the skill's own count into attr.leftCount.
            if ( leftCount > 0)
            {
                propUI.GetPropSkill().SetLeftUseCount(leftCount);
                propUI.propAttr.leftCount = leftCount;
            }
            else
            {
                propUI.propAttr.leftCount = propUI.GetPropSkill().GetLeftUseCount();
            }
            propUI.sprite.spriteName = attr.spriteName;
            propUI.CheckSoulEnough();
        }
        // The slot is activated even if it carries no PropUI, which still counts as a successful
        // add.
        emptyContainer.SetActive(true);
        return true;
    }

    public static bool AddPropAt(PropAttribute attr, int propIndex)
    {
        // Overwrites whatever is in the given slot without touching use counts. Returns false for
        // an index past the end or an unregistered slot.
        if (propIndex >= mPropsBtn.Count)
        {
            return false;
        }
        GameObject child = mPropsBtn[propIndex];
        if (child == null || attr == null)
        {
            return false;
        }
        PropUI propUI = child.GetComponent<PropUI>();
        if (propUI != null)
        {
            propUI.propType = attr.type;
            propUI.propAttr = attr;
            Debug.Log("prop =>" + attr.type.ToString());

            propUI.Init();
            propUI.sprite.spriteName = attr.spriteName;
            propUI.CheckSoulEnough();
        }
        child.SetActive(true);
        return true;
    }

    //随机增加道具的增加方式
    public static void CreateProp(int count = 1)
    {
        // Only droppable attributes from propPool qualify. Each pick is removed from the list, so
        // one call never adds the same attribute twice. For example, count 3 with 2 droppable
        // entries adds at most 2. Picks made when the bar is full are still removed.
        List<PropAttribute> list = new List<PropAttribute>();
        foreach(PropAttribute item in GameData.propPool.Values)
        {
            if (item.canDrop)
            {
                list.Add(item);
            }
        }
        if (list.Count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                PropAttribute attr = list[UnityEngine.Random.Range(0, list.Count)];
                AddPropBy(attr, 0);
                list.Remove(attr);
                if (list.Count <= 0)
                {
                    break;
                }
            }
        }
    }

    public static void LoseProp(int count = 1)
    {
        // Deactivates up to count distinct filled slots chosen at random. Their attributes stay on
        // the components until the next add overwrites them.
        List<GameObject> list = new List<GameObject>();
        for (int i = 0; i < GameMacro.mPropMaxNumInGame; i++)
        {
            GameObject child = mPropsBtn[i];
            if (child != null && child.activeSelf)
            {
                list.Add(child);
            }
        }
        if (list.Count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                int index = UnityEngine.Random.Range(0, list.Count);
                GameObject child = list[index];
                child.SetActive(false);
                list.Remove(child);
                if (list.Count <= 0)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Checks again whether each item can be used, e.g. after the item costs went up.
    /// </summary>
    public static void ClearUseConditon()
    {
        // Returns at once when no slot has registered yet; null or component-less entries are
        // passed over.
        if (mPropsBtn == null)
        {
            return;
        }
        foreach (GameObject child in mPropsBtn)
        {
            PropUI prop = GetPropUIByCont(child);
            if (prop != null)
            {
                prop.CheckSoulEnough();
            }
        }
    }

    public static void ClearProp()
    {
        // Only deactivates; attributes and skills remain on the components.
        for (int i = 0; i < GameMacro.mPropMaxNumInGame; i++)
        {
            GameObject child = mPropsBtn[i];
            if (child != null && child.activeSelf)
            {
                child.SetActive(false);
            }
        }
    }

    protected static PropAttribute GetPropAttrByCont(GameObject child)
    {
        if (child == null)
        {
            return null;
        }
        PropUI prop = child.GetComponent<PropUI>();
        if (prop != null)
        {
            return prop.propAttr;
        }
        return null;
    }

    protected static PropUI GetPropUIByCont(GameObject child)
    {
        if (child == null)
        {
            return null;
        }
        return child.GetComponent<PropUI>();
    }

    /// <summary>
    /// Expects every slot to be registered with a built skill. For example, with 3 slots holding A,
    /// B, C and new item X, the bar becomes X, A, B and C is returned.
    /// </summary>
    public static PropAttribute ReplaceProp(PropAttribute attr)
    {
        PropAttribute lastAttr = GetPropAttrByCont(mPropsBtn[GameMacro.mPropMaxNumInGame - 1]);
        PropUI lastProp = GetPropUIByCont(mPropsBtn[GameMacro.mPropMaxNumInGame - 1]);
        // The last slot's count must be saved before the loop, because the loop's first pass
        // rebuilds that slot's skill.
        lastAttr.leftCount = lastProp.GetPropSkill().GetLeftUseCount();
        // The loop runs downward so that each slot reads its lower neighbour before that neighbour
        // is overwritten.
        for (int i = GameMacro.mPropMaxNumInGame - 1; i >= 1; i--)
        {
            PropUI currentProp = GetPropUIByCont(mPropsBtn[i]);
            PropUI nextProp = GetPropUIByCont(mPropsBtn[i - 1]);

            currentProp.propType = nextProp.propType;
            currentProp.propAttr = nextProp.propAttr;
            currentProp.Init();
            // nextProp has not been reinitialised yet, so its skill still holds the remaining
            // count of the item being moved.
            currentProp.GetPropSkill().SetLeftUseCount(nextProp.GetPropSkill().GetLeftUseCount());
            currentProp.sprite.spriteName = currentProp.propAttr.spriteName;
            currentProp.CheckSoulEnough();
        }
        PropUI firstProp = GetPropUIByCont(mPropsBtn[0]);
        firstProp.propType = attr.type;
        firstProp.propAttr = attr;
        firstProp.Init();
        // Slot 0 takes the count stored in the caller's attribute.
        firstProp.GetPropSkill().SetLeftUseCount(firstProp.propAttr.leftCount);
        firstProp.sprite.spriteName = attr.spriteName;
        firstProp.CheckSoulEnough();
        return lastAttr;
    }
}
