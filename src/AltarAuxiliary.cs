/*
 * The three rune tiers store a revive in static fields: an HP rate (1, 0.6 or 0.3) and the current
 * level point. Because the fields are static, the revive is shared by every altar and Relive can
 * use it later without an instance.
 */
using UnityEngine;

public class AltarAuxiliary : TempleAuxiliaryBase
{
    protected static float reliveRate;
    protected static int reliveLevel =0;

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
        reliveRate = 1f;
        reliveLevel = GameData.curLvlPoint;
    }

    protected override void SilverEffect()
    {
        reliveRate = 0.6f;
        reliveLevel = GameData.curLvlPoint;
    }

    protected override void CopperEffect()
    {
        reliveRate = 0.3f;
        reliveLevel = GameData.curLvlPoint;
    }
    
    public static void Relive()
    {
        // A stored level of zero means no revive is pending. Relive spends the stored revive once
        // and then clears both fields, so a second call does nothing until a rune is applied
        // again.
        if(reliveLevel>0)
        {
            Hero.getInstance().SetBlood(reliveRate);
            DiabloScene.GotoLevel(reliveLevel,null);
            CommonTooltip.Instance.ShowToast("at_relive_from_aux", 3);
            reliveLevel = 0;
            reliveRate = 0;
        }
    }
}
