/*
 * A one-use tomb. The first click swaps to the used sprite, clears curse affixes through
 * CurseAffix.Clean, records the use, shows the effect and plays a sound. Later clicks stop at the
 * isUsed check.
 */
using UnityEngine;

public class CurseCleaner : AuxiliaryBase
{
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
        isUsed = true;
        UISprite sprite = gameObject.GetComponent<UISprite>();
        sprite.spriteName = "Saint_tomb_2";
        CurseAffix.Clean();
        StatisticsAuxiliary();
        fxObj.gameObject.SetActive(true);
        Singleton2Mono<AudioManager>.GetInstance().PlayCurseCleannerUse();
    }
}
