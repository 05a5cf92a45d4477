/*
 * Heals the target once per working period. Init calls DoWork, which restores 10% of max HP plus
 * twice the stamina of the backup equipment, rounded up, and then shows the heal effect.
 */
using UnityEngine;

public class HeroHealSkill : SkillBase
{
    protected float hurtRatePlus;

    public HeroHealSkill()
    {
        needRepeat = true;
        isAutoSkill = true;
        isSingleTarget = true;
    }

    protected override bool Init()
    {
        if (!base.Init())
            return false;

        DoWork();

        return true;
    }

    public override bool DoWork()
    {
        if (CheckIsTrigger() && !isWorking)
        {
            // For example, MaxHp 300 and stamina 12 give 30 + 24 = 54 HP.
            int healVal = Mathf.CeilToInt(target.MaxHp * 0.1f + target.GetBackupEquip(AttrOperateAction.eGetAll).stamina * 2f);

            target.IncHp(healVal);
            SkillFxManager.ShowHealFx();

            isWorking = true;
        }

        return true;
    }
}
