/*
 * A one-use campfire. The first click puts out the fire, clears weaken affixes, raises the hero's
 * magic value by half the skill count rounded up, records the use and checks in-dream quest
 * events.
 */
using UnityEngine;

public class TentAuxiliary : AuxiliaryBase
{
    public GameObject fireFx;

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
        fireFx.SetActive(false);
        sprite.spriteName = "scrap_cave_fire_off";
        WeakenAffix.Clean();
        // For example, 5 skills give ceil(2.5) = 3, and 0 skills give 0.
        Hero.getInstance().IncreaseMagicVal(Mathf.CeilToInt(GameData.skillAttrList.Count / 2f));
        StatisticsAuxiliary();
        EventManager.CheckEventTriggerByType(QuestEventType.eInDream);
        Singleton2Mono<AudioManager>.GetInstance().PlayTentAuxiliaryUse();
    }
}
