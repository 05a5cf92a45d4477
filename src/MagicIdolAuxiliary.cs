/*
 * Clicking an unused idol asks for confirmation at a 20-soul cost. Confirming with enough soul
 * spends it, switches the sprite and raises the hero's magic value by 2; otherwise it plays an
 * error sound and shows a toast.
 */
using UnityEngine;

public class MagicIdolAuxiliary : AuxiliaryBase
{
    protected int soulCost = 20;

    protected override void Start()
    {
        base.Start();
    }

    public override void OnLeftClick()
    {
        base.OnLeftClick();
        if(isUsed)
        {
            return;
        }
        CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_tip"), string.Format(Localization.Get("at_pillars_use_tip"), soulCost), Localization.Get("cm_confirm"), Localization.Get("cm_cancel"), this);
    }

    public void OnHintButtonClick(int index)
    {
        // Index 0 is confirm. Since isUsed is set only after the soul check passes, a refused
        // attempt leaves the idol usable.
        if(index == 0)
        {
            if(MagicBltUI.MagicVal()>=soulCost)
            {
                isUsed = true;
                sprite.spriteName = "auxiliary_magicdo_on";
                MagicBltUI.DecreaseVal(soulCost);
                //恢复魔法cd
                Hero.getInstance().IncreaseMagicVal(2);
                StatisticsAuxiliary();
            }
            else
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                CommonTooltip.Instance.ShowToast(Localization.Get("at_not_enough_soul"), 3);
            }
        }
    }
}
