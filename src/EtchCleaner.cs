/*
 * A one-use cleaner that plays a sound when it appears. The first click plays its second animation
 * sheet, clears etch affixes with EtchAffix.Clean and records the use; later clicks return early.
 */
using UnityEngine;

public class EtchCleaner : AuxiliaryBase
{
    public MutiSpriteAnimation spriteAni;

    protected override void Start()
    {
        base.Start();
        Singleton2Mono<AudioManager>.GetInstance().PlayEtchCleanerAppear();
    }

    public override void OnLeftClick()
    {
        base.OnLeftClick();
        if (isUsed)
        {
            return;
        }
        isUsed = true;
        Singleton2Mono<AudioManager>.GetInstance().PlayAcidPoolAppear();
        spriteAni.PlayAtSheetIndex(1, false);
        EtchAffix.Clean();
        StatisticsAuxiliary();
    }
}
