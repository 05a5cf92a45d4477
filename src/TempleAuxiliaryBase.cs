/*
 * Base for rune temples. A click on an unused temple opens the rune-stone dialog, and the chosen
 * rune calls OnSelectRuneStone. ApplyTemple then dispatches on the rune type to one of three
 * virtual tier hooks that subclasses fill in. A temple takes only one rune.
 */
using UnityEngine;

public class TempleAuxiliaryBase : AuxiliaryBase
{
    public SceneStarType mainType;
    public GameObject fxObj;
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
        // This achievement is unlocked on every click before use, whether or not a rune is then
        // chosen.
        Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH5);
        CommonTooltip.Instance.ShowInstalRuneStone(true, auxiliaryAttr.name, auxiliaryAttr.detail, this);
    }

    public virtual void OnSelectRuneStone(SceneStarType type, SceneStarSubType subType)
    {
        if (isUsed)
        {
            return;
        }
        mainType = type;
        ApplyTemple();

        // isUsed is set after ApplyTemple, so the tier effect runs first. A type outside gold,
        // silver and copper applies nothing but still uses up the temple.
        isUsed = true;
        StatisticsAuxiliary();
        fxObj.SetActive(true);
        Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH58);
    }

    protected virtual void ApplyTemple()
    {
        switch (mainType)
        {
            case SceneStarType.eGold:
                GoldEffect();
                break;
            case SceneStarType.eSilver:
                SilverEffect();
                break;
            case SceneStarType.eCopper:
                CopperEffect();
                break;
            default:
                break;
        }
    }

    protected virtual void GoldEffect()
    {

    }

    protected virtual void SilverEffect()
    {

    }

    protected virtual void CopperEffect()
    {

    }

}
