/*
 * Self-targeted level-load affix that starts a new RandomTaskKillAll2 on each successful AutoWork
 * and adds an attack-rate bonus to the target once, tracked by isUsed.
 */
using UnityEngine;

/// <summary>
/// 冤魂词条buff
/// 冤魂词条 匹配怪物 （每种怪物只会匹配一个员工）
/// </summary>
public class RevengeBuffAffix : LevelLoadAffixBase
{
    protected RandomTaskKillAll2 task;

    public RevengeBuffAffix() : base()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        // Init runs AutoWork directly, so the first task and the bonus start at initialization.
        return AutoWork();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        // Each run replaces task with a new one; UnInit removes only the one held last.
        task = new RandomTaskKillAll2();
        task.Begin();

        if (!isUsed)
        {
            SetEffect(affectVal);
            isUsed = true;
        }

        UnityEngine.Debug.Log("RevengeBuffAffix " + "trigger!");

        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();

        // Subtracts the bonus without checking isUsed, then removes the task and hides the hero's
        // tips label.
        SetEffect(-1f * affectVal);

        task.RemoveSelf();
        Hero.getInstance().tipsLabel.gameObject.SetActive(false);
    }

    protected void SetEffect(float val)
    {
        BaseAttribute incAttr = new BaseAttribute();
        incAttr.extAttr.atkRate = val;

        target.AddAttrBase(incAttr, true);
    }
}
