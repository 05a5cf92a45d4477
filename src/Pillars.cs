/*
 * A terrain item used as a pillar. Column-type pillars offer a one-time spell: the left click asks
 * for confirmation, and confirming with enough soul points spends them. The spell then reveals
 * monsters and traps in the 3x3 area around the pillar, switches to the purple look, and turns on
 * the domain effect. Chasm-type items only play a random animation at start.
 */
using UnityEngine;
using CommunityExpress;

/// <summary>
/// 支配地点
/// </summary>
public class Pillars : TerrainItem
{
    public GameObject domainFx;
    public MutiSpriteAnimation spriteAni;

    public int pillarSoulCost = 10;
    private bool used = false;

    protected override void Start()
    {
        base.Start();
        if (spriteAni != null && type == TerrainType.eChasm)
        {
            spriteAni.PlayRandom(false);
        }
    }

    public override void OnLeftClick()
    {
        if (!used && type == TerrainType.eColumn)
        {
            // The cost is formatted into the prompt, and this pillar is handed to the tooltip.
            // OnHintButtonClick takes the chosen button index.
            CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_tip"), string.Format(Localization.Get("at_pillars_use_tip"), pillarSoulCost), Localization.Get("cm_confirm"), Localization.Get("cm_cancel"), this);
        }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="index"></param>
    public void OnHintButtonClick(int index)
    {
        // Only button 0 acts. Any other index leaves the pillar unused and unchanged.
        if (index == 0)
        {
            // With the default cost of 10, a value of 10 is enough and leaves 0. A value of 9
            // plays the error sound and a 3-second toast, and used stays false, so the player can
            // try again.
            if (MagicBltUI.MagicVal() >= pillarSoulCost)
            {
                this.used = true;
                MagicBltUI.DecreaseVal(pillarSoulCost);
                
                HelpBehavior.GetInstance().ShowMonster3x3(MatrixPos);
                HelpBehavior.GetInstance().ShowTrap3x3(MatrixPos);
                
                this.spriteAni.PlayAtSheetIndex(1, true);
                this.sprite.spriteName = "pillars_purple";
                this.domainFx.SetActive(true);
                
                Singleton2Mono<AudioManager>.GetInstance().PlayPilliarUse();
            }
            else
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                CommonTooltip.Instance.ShowToast(Localization.Get("at_not_enough_soul"),
                    3f);
            }
        }
    }
}
