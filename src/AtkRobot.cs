/*
 * Defines a thunder affix that strikes one random listening monster per turn, and the temple that
 * creates it. The rune tier picks the damage multiplier and which effect object is shown, then a
 * new affix is bound to the hero with no target.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GridRoundThunderAtkAffix : GridTurnOverAffixBase
{
    protected int curDmg;
    public GridRoundThunderAtkAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    /// <summary>
    /// Returns false only when the base check fails; otherwise it returns true, even when suspended
    /// or when no monster is available. Damage is the ceiling of main-hand attack times affectVal,
    /// e.g. attack 7 at 0.5 gives ceil(3.5) = 4.
    /// </summary>
    public override bool AutoWork()
    {
        if(!base.AutoWork())
        {
            return false;
        }

        List<Monster> list = GameData.GetCanUseListenMonster();
        if (list.Count>0&&!isSuspend)
        {
            int index = UnityEngine.Random.Range(0, list.Count);
            Monster monster = list[index];
            monster.ChangeDebuff(ActorDebuffState.eForceBeHurted);
            int val = Mathf.CeilToInt(Hero.getInstance().GetAttackValue(EquipSlot.eMainHand) * affectVal);
            monster.BeHurtByMagic(val, MagicType.eThunder);
        }
        Debug.Log("GridRoundPhyDmgAffix trigger!");
        return true;
    }
}

public class AtkRobot : TempleAuxiliaryBase
{
    protected GridRoundThunderAtkAffix rootSkill;

    public GameObject fxObj2;
    public GameObject fxObj3;

    protected override void Start()
    {
        base.Start();
    }

    public override void OnLeftClick()
    {
        base.OnLeftClick();
    }

    protected override void GoldEffect()
    {
        base.GoldEffect();
        fxObj3.SetActive(true);
        SetEffect(1.5f);
    }

    protected override void SilverEffect()
    {
        base.SilverEffect();
        fxObj2.SetActive(true);
        SetEffect(1f);
    }

    protected override void CopperEffect()
    {
        base.CopperEffect();
        fxObj.SetActive(true);
        SetEffect(0.5f);
    }

    protected void SetEffect(float rate)
    {
        // minVal and maxVal are set equal, so the affix value is fixed at rate.
        AffixBaseAttribute baseAttri = new AffixBaseAttribute();
        baseAttri.minVal = baseAttri.maxVal = rate;
        rootSkill = new GridRoundThunderAtkAffix();
        rootSkill.SetAffixAttr(baseAttri);
        rootSkill.SetOwner(Hero.getInstance());
        rootSkill.SetTarget(null);
        Singleton2Mono<AudioManager>.GetInstance().PlayThunder();
    }

    /// <summary>
    /// Only valid after a rune has been applied, since rootSkill is created in SetEffect.
    /// </summary>
    public void Stop()
    {
        rootSkill.Suspend();
    }
}
