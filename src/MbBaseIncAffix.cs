/*
 * Self-targeted level-load affix that, after each successful base step, sets the magic UI's base
 * value to affectVal rounded up.
 */
using UnityEngine;

/// <summary>
/// 魔力提示基础数值，使用本词条的关可通关三颗星，可以获得已通关界面的金币奖励
/// 关卡加载加成 最基础魔力值 170点
/// </summary>
public class MbBaseIncAffix : LevelLoadAffixBase
{
    public static bool isEnable = false;

    public MbBaseIncAffix():base()
    {
        isTargetSelf = true;
        // Constructing any instance sets the static isEnable flag; nothing in this class clears
        // it.
        isEnable = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (target != null)
        {
            MagicBltUI.SetMagicBase(Mathf.CeilToInt(affectVal));
        }

        Debug.Log("MbBaseIncAffix " + "trigger!");

        return true;
    }
}
