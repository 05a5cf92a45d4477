/*
 * Shows one god's shrine on the board: Start sets the god's sprite and registers the cell as
 * explored ground. A left click builds the worship tip and opens the god box, and OnGodBoxSelect
 * charges the price through the hero before activating the god. A right click only shows the god's
 * description.
 */
using UnityEngine;

/// <summary>
/// A god's shrine on the board: a click offers its blessing for its price, as in the god select
/// scene; the confirm comes back through OnGodBoxSelect.
/// </summary>
public class GodGrid : GridBase
{
    public GodAttribute god;
    public UISprite sprite;
    /// <summary>
    /// Set after a paid worship and never cleared, so later left clicks do nothing.
    /// </summary>
    protected bool isUsed;

    protected override void Start()
    {
        if (god != null)
        {
            sprite.spriteName = god.spriteName;
        }
        // All false: the shrine counts as a non-monster, so its cell becomes explored ground and
        // nearby masks open.
        UpdateGrids(false, false, false);
    }

    public override void OnLeftClick()
    {
        if (isUsed || god == null)
        {
            return;
        }
        // Only the first buff and first extra debuff are shown, so both lists must be non-empty.
        string tip = string.Format(Localization.Get("at_god_worship_tip"), god.detail, god.buffList[0].detail, god.extraDebuffList[0].detail, god.outSatiCost);
        CommonTooltip.Instance.ShowGodBox(true, sprite.atlas, god.spriteName, tip, god.outSatiCost, this);
    }

    public void OnGodBoxSelect()
    {
        Hero hero = Hero.getInstance();
        // When the charge fails, isUsed stays false and the shrine can be offered again.
        if (hero.ChangeProperty(-god.outSatiCost, true))
        {
            hero.ActiveGodData(god, false);
            Singleton2Mono<AudioManager>.GetInstance().PlayBelieveGod();
            CommonTooltip.Instance.ShowToast(string.Format(Localization.Get("at_have_believe_god"), god.name, god.ringName), 3f);
            isUsed = true;
            sprite.spriteName = god.spriteNameHL;
        }
        else
        {
            CommonTooltip.Instance.ShowToast(string.Format(Localization.Get("at_can_not_believe_god"), god.outSatiCost, 3), 3f);
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
        }
    }

    public override void OnRightClick()
    {
        if (god != null)
        {
            CommonTooltip.Instance.ShowBattleItem(true, god.name, god.detail, sprite.atlas, sprite.spriteName, null, null, false);
        }
    }
}
