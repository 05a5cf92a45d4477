/*
 * A one-use tomb with a random look. Start picks an index into tombSpriteNames. The first click is
 * a coin flip between raising the magic bar's max level by 2 and CurseAffix.SetEffect(-2) with an
 * effect, and then the matching broken sprite is shown in gray.
 */
using UnityEngine;
using System;

public class TombstoneAuxiliary : AuxiliaryBase
{
    public GameObject fxObj;
    public UISprite tombSprite;
    public string[] tombSpriteNames;
    public string[] tombSpriteBreakNames;
    private int index;
    protected override void Start()
    {
        base.Start();
        // The same index selects the broken sprite later, so tombSpriteBreakNames needs at least
        // as many entries as tombSpriteNames.
        index = UnityEngine.Random.Range(0, tombSpriteNames.Length);
        tombSprite.spriteName = tombSpriteNames[index];
    }

    public override void OnLeftClick()
    {
        base.OnLeftClick();
        if (isUsed)
        {
            return;
        }
        isUsed = true;
        if (CommonUtils.RollChance(0.5f))
        {
            MagicBltUI.IncMaxLvl(2);
        }
        else
        {
            CurseAffix.SetEffect(-2);
            fxObj.SetActive(true);
        }
        tombSprite.spriteName = tombSpriteBreakNames[index];
        tombSprite.color = Color.gray;
        StatisticsAuxiliary();
        Singleton2Mono<AudioManager>.GetInstance().PlayGetTomb();
    }
}
