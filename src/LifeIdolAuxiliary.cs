/*
 * Clicking an unused idol opens a confirm dialog showing the 40-soul cost. Confirming with enough
 * soul spends it, switches the sprite and changes hero HP by rate 0.2. With too little soul, it
 * plays an error sound and shows a toast instead.
 */
using UnityEngine;

public class LifeIdolAuxiliary : AuxiliaryBase
{
    protected int soulCost = 40;
    protected override void Start()
    {
        base.Start();
    }

    public override void OnLeftClick()
    {
        base.OnLeftClick();
        if (isUsed)
        {
            return;
        }
        CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_tip"), string.Format(Localization.Get("at_pillars_use_tip"), soulCost), Localization.Get("cm_confirm"), Localization.Get("cm_cancel"), this);

    }

    public void OnHintButtonClick(int index)
    {
        // Index 0 is the confirm button. isUsed is set only on success, so with 30 soul the idol
        // stays usable for a later try.
        if (index == 0)
        {
            if(MagicBltUI.MagicVal()>=soulCost)
            {
                isUsed = true;
                sprite.spriteName = "auxiliary_lifedo_on";
                MagicBltUI.DecreaseVal(soulCost);
                Hero.getInstance().DoModifyHpRate(0.2f);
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
