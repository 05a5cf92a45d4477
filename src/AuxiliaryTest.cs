/*
 * Generate places two test temples at grid cells (3,1) and (3,6). Applying runes to them counts
 * down one static counter that both share. When the counter reaches zero, the thunder affix is
 * created at rate 1 and the effect object is shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class AuxiliaryTest : TempleAuxiliaryBase
{

    protected GridRoundThunderAtkAffix rootSkill;


    /// <summary>
    /// Shared by every instance, so it counts rune applications across both placed objects rather
    /// than per object.
    /// </summary>
    protected static int initCounts = 2;
    public static void Generate()
    {
        ElementInfo ele;
        AuxiliaryBase aux;

        List<Vector2> pos = new List<Vector2>();
        pos.Add(new Vector2(3, 1));
        ele = HelpBehavior.GenerateInstance(pos, GameData.GetBattlePath("auxiliary_test"), "battleLayer1", GridOccupancyType.eOccupancyAlone);
        HelpBehavior.InitGridBind(ele.maskGrid, MaskGridBindType.eAuxiliary, ele.objInst);
        aux = ele.objInst.GetComponent<AuxiliaryBase>();
        aux.MatrixPos = ele.matrixPos;
        aux.FitPosition();

        pos = new List<Vector2>();
        pos.Add(new Vector2(3, 6));
        ele = HelpBehavior.GenerateInstance(pos, GameData.GetBattlePath("auxiliary_test"), "battleLayer1", GridOccupancyType.eOccupancyAlone);
        HelpBehavior.InitGridBind(ele.maskGrid, MaskGridBindType.eAuxiliary, ele.objInst);
        aux = ele.objInst.GetComponent<AuxiliaryBase>();
        aux.MatrixPos = ele.matrixPos;
        aux.FitPosition();

        // Rearms the countdown, so the second rune applied after each Generate triggers the
        // effect.
        initCounts = 2;
    }
    protected override void Start()
    {
        base.Start();
        auxiliaryAttr = new AuxiliaryAttribute();
        auxiliaryAttr.name = "test";
        auxiliaryAttr.detail = "test";
        // Creates a bare GameObject so the fxObj.SetActive calls in SetEffect and
        // OnSelectRuneStone have an object to act on.
        fxObj = new GameObject();
    }

    public override void OnLeftClick()
    {
        base.OnLeftClick();
    }

    protected void IsTrigger()
    {
        // Starting from 2, the first rune leaves 1 and the second gives 0 and calls SetEffect.
        // Later runes take the counter below zero and call SetEffect again.
        initCounts--;
        if (initCounts <= 0)
        {
            SetEffect(1f);
        }
    }

    protected override void GoldEffect()
    {
        base.GoldEffect();
        IsTrigger();
    }

    protected override void SilverEffect()
    {
        base.SilverEffect();
        IsTrigger();
    }

    protected override void CopperEffect()
    {
        base.CopperEffect();
        IsTrigger();
    }

    protected void SetEffect(float rate)
    {
        AffixBaseAttribute baseAttri = new AffixBaseAttribute();
        baseAttri.minVal = baseAttri.maxVal = rate;
        rootSkill = new GridRoundThunderAtkAffix();
        rootSkill.SetAffixAttr(baseAttri);
        rootSkill.SetOwner(Hero.getInstance());
        rootSkill.SetTarget(null);
        fxObj.SetActive(true);
    }

    public void Stop()
    {
        rootSkill.Suspend();
    }
}
