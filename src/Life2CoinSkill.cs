/*
 * Prop that turns a blood item into coins. CheckIsTrigger picks a random BloodItem in the scene
 * and stores it in curBloodItem. DoWork hides that item and drops a coin box worth five times
 * BloodItem.GetVal(true) at its position, and it returns false if no item was picked beforehand.
 */
using UnityEngine;

public class Life2CoinSkill : PropSkillBase {

    protected BloodItem curBloodItem;

	public Life2CoinSkill()
    {
        isTargetAll = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if (!base.CheckIsTrigger(ref tips))
        {
            return false;
        }
        BloodItem[] objList =  GameObject.FindObjectsOfType<BloodItem>();
        if (objList == null || objList.Length<=0)
        {
            tips = "No valid blood items";
            return false;
        }
        int index = Random.Range(0, objList.Length);
        curBloodItem = objList[index];
        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (curBloodItem!=null)
        {
            int value = BloodItem.GetVal(true) * 5;
            curBloodItem.gameObject.SetActive(false);
            MonsterBase.DropCoinBox(curBloodItem.MatrixPos, curBloodItem.transform.localPosition, value);
            return true;
        }
        return false;
    }
}
