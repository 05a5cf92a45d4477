/*
 * A soul-costing device that acts after a confirm dialog and a soul check. It plays its animation,
 * launches a ring of spinning darts outward, and calls ChangeMagicReduce(1f) and RefreshPrize on
 * every listening monster. The coroutine removes the dart objects afterwards, and the dart
 * settings and cost are public per-instance fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MonsterCleaner : AuxiliaryBase
{
    public MutiSpriteAnimation spriteAni;
    public GameObject dartBase;
    public int dartNum;
    public int dartStartAngle;
    public float flyTime = 1;
    public int soulCost = 60;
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
        if(index == 0)
        {
            if(MagicBltUI.MagicVal()>=soulCost)
            {
                spriteAni.PlayAtSheetIndex(0, false);
                // The dart coroutine runs over later frames, while the monster changes below apply
                // within this same call.
                StartCoroutine(FlyDarts());
                isUsed = true;
                MagicBltUI.DecreaseVal(soulCost);
                List<Monster> monsterList = GameData.GetCanUseListenMonster();
                for (int i = 0; i < monsterList.Count; i++)
                {
                    Monster monster = monsterList[i];
                    monster.ChangeMagicReduce(1f);
                    monster.RefreshPrize();
                }
                StatisticsAuxiliary();
            }
            else
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                CommonTooltip.Instance.ShowToast(Localization.Get("at_not_enough_soul"), 3);
            }
        }
    }

    private IEnumerator FlyDarts()
    {
        // Darts are spaced evenly around a full circle; with dartNum 0 the loop never runs and
        // nothing is spawned.
        float interval = 360f / dartNum;
        GameObject battleLayer = Hero.getInstance().battleLayer3;
        GameObject[] darts = new GameObject[dartNum];
        for (int i = 0; i < dartNum; i++)
        {
            GameObject obj = Instantiate(dartBase) as GameObject;
            obj.name = "dart_" + i;
            obj.transform.parent = battleLayer.transform;
            obj.transform.localPosition = transform.localPosition;
            obj.transform.localScale = Vector3.one;
            obj.SetActive(true);
            // Converts degrees to radians, stepping clockwise from dartStartAngle. With dartNum 4
            // and a start of 90, the angles are 90, 0, -90 and -180, so the darts head up, right,
            // down and left to points 640 units away.
            float angle = (dartStartAngle - i * interval) / 180 * Mathf.PI;
            iTween.MoveTo(obj, iTween.Hash("position", new Vector3(transform.localPosition.x + 640 * Mathf.Cos(angle), transform.localPosition.y + 640 * Mathf.Sin(angle), 0), "time", flyTime, "islocal", true, "easeType", iTween.EaseType.linear));
            iTween.RotateBy(obj, iTween.Hash("z", 1, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.loop, "time", 0.5f));
            darts[i] = obj;
            // Spawns one dart per frame.
            yield return 1;
        }
        // The wait is fixed at one second after the last spawn, not tied to flyTime, so with a
        // flyTime above one second the darts are destroyed mid-flight.
        yield return new WaitForSeconds(1);
        for (int i = 0; i < darts.Length; i++)
            NGUITools.Destroy(darts[i]);
    }
    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, auxiliaryAttr.name, auxiliaryAttr.detail, sprite.atlas, "monster_cleaner", null, null, !hasStartShowed);
    }
}
