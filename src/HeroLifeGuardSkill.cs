/// <summary>
/// Scales the owner's armor rate and healing with the number of entries in GameData.shieldList.
/// Each DoWork removes the previous bonus, then sets armorRate to 0.03 per shield, applies it and
/// heals the owner 3 HP per shield. Init and EndWork also undo the bonus, and they set eLifeGuard
/// to 1 and 0 respectively.
/// </summary>
public class HeroLifeGuardSkill : SkillBase
{
    protected float armorRate;

    public HeroLifeGuardSkill()
    {
        needRepeat = true;
        isAutoSkill = true;
        isSingleTarget = true;

        passiveType = BuffType.eBuff;
    }

    protected override bool Init()
    {
        if (isWorking)
        {
            //撤销前期的影响
            SetEffect(-1 * armorRate);
            // Zeroing after the undo keeps the next DoWork from subtracting the same amount a
            // second time.
            armorRate = 0;
        }
        else
        {
            // buff
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eLifeGuard, 1);
        }

        return base.Init();

    }

    public override bool DoWork()
    {
        if (!base.DoWork())
            return false;
        if (isWorking)
        {
            //撤销前期的影响
            SetEffect(-1 * armorRate);
        }
        else
        {
            isWorking = true;
        }

        curEffectCount = GameData.shieldList.Count;
        // For example, 4 shields give an armorRate of 0.12 and a heal of 12 HP.
        armorRate = 0.03f * curEffectCount;
        SetEffect(armorRate);

        int restoreHp = 3 * GameData.shieldList.Count;

        owner.IncHp(restoreHp);

        UnityEngine.Debug.Log("LifeGuard restore hp =>" + restoreHp.ToString());

        return true;
    }

    public override void EndWork()
    {
        // buff
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eLifeGuard, 0);

        if (isWorking)
        {
            SetEffect(-1 * armorRate);
        }
    }

    protected void SetEffect(float rate)
    {
        BaseAttribute baseAttr = new BaseAttribute();
        baseAttr.extAttr.armorRate = rate;
        owner.AddAttrBase(baseAttr, true);
    }
}
