/*
 * Plays a fire-rain sequence and then deals fire magic damage to every live monster in the battle
 * area. CheckIsTrigger needs at least one monster. Init puts eUndead on the owner and starts
 * ShowFx as a coroutine on the owner. ShowFx works in timed stages on battleLayer3: backdrop
 * effects, then after 1 s six fireballs that converge on the centre in 0.3 s, then an explosion.
 * The fireballs then scatter along random zigzag paths from GenerateRandomPath, and 0.6 s later
 * the damage lands. EndWork only removes eUndead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroFireRainSkill : SkillBase
{
    public HeroFireRainSkill()
    {
        needRepeat = true;
        isAutoSkill = true;
        isSingleTarget = true;
        passiveType = BuffType.eBuff;
    }

    public override bool CheckIsTrigger(Actor actor)
    {
        if (GameData.GetCanUseListenMonster().Count <= 0)
            return false;

        return true;
    }

    protected override bool Init()
    {
        if (!base.Init())
            return false;

        // eUndead is set before the effect starts and lasts until EndWork, independent of how far
        // ShowFx has got.
        owner.SetBuff(ActorBuffState.eUndead);
        SetEffect();
        if (!isWorking)
        {
            isWorking = true;
        }

        return true;
    }

    IEnumerator ShowFx()
    {
        GameObject backLayer = Hero.getInstance().battleLayer3;

        // Without battleLayer3 no effect plays, and no damage is dealt either, because the damage
        // step sits inside this block.
        if (null != backLayer)
        {
            // Entries 0 and 1 become the two backdrop objects, entry 2 is cloned for all six
            // fireballs and entry 3 is the explosion, so the array needs at least four entries.
            GameObject[] fxObjs = SkillFxManager.GetFireRainFx();

            GameObject downobj = UnityEngine.Object.Instantiate(fxObjs[0]) as GameObject;
            downobj.transform.parent = backLayer.transform;
            downobj.transform.localPosition = Vector3.zero;
            downobj.transform.localScale = Vector3.one;

            GameObject fireobj = UnityEngine.Object.Instantiate(fxObjs[1]) as GameObject;
            fireobj.transform.parent = backLayer.transform;
            // The fire object is placed at the battle map base offset, while the other pieces sit
            // at the layer origin.
            fireobj.transform.localPosition = new Vector3(GameMacro.BATTLE_MAPS_BASE_X, GameMacro.BATTLE_MAPS_BASE_Y, 0);
            fireobj.transform.localScale = Vector3.one;
            Singleton2Mono<AudioManager>.GetInstance().PlayFireRain1();

            yield return new WaitForSeconds(1.0f);

            // 创建六个火球
            GameObject FireBallUp = UnityEngine.Object.Instantiate(fxObjs[2]) as GameObject;
            FireBallUp.transform.parent = backLayer.transform;
            // Starting points in local units: up and down at y = ±72, and the other four at (±76,
            // ±40), ringing the centre where they later meet.
            FireBallUp.transform.localPosition = new Vector3(0, 4 * 18, 0);
            FireBallUp.transform.localScale = Vector3.one;

            GameObject FireBallDown = UnityEngine.Object.Instantiate(fxObjs[2]) as GameObject;
            FireBallDown.transform.parent = backLayer.transform;
            FireBallDown.transform.localPosition = new Vector3(0, -4 * 18, 0);
            FireBallDown.transform.localScale = Vector3.one;

            GameObject FireBallRight = UnityEngine.Object.Instantiate(fxObjs[2]) as GameObject;
            FireBallRight.transform.parent = backLayer.transform;
            FireBallRight.transform.localPosition = new Vector3(2 * 38, 2 * 20, 0);
            FireBallRight.transform.localScale = Vector3.one;

            GameObject FireBallLeft = UnityEngine.Object.Instantiate(fxObjs[2]) as GameObject;
            FireBallLeft.transform.parent = backLayer.transform;
            FireBallLeft.transform.localPosition = new Vector3(-2 * 38, -2 * 20, 0);
            FireBallLeft.transform.localScale = Vector3.one;

            GameObject FireBallUpRight = UnityEngine.Object.Instantiate(fxObjs[2]) as GameObject;
            FireBallUpRight.transform.parent = backLayer.transform;
            FireBallUpRight.transform.localPosition = new Vector3(2 * 38, -2 * 20, 0);
            FireBallUpRight.transform.localScale = Vector3.one;

            GameObject FireBallDownLeft = UnityEngine.Object.Instantiate(fxObjs[2]) as GameObject;
            FireBallDownLeft.transform.parent = backLayer.transform;
            FireBallDownLeft.transform.localPosition = new Vector3(-2 * 38, 2 * 20, 0);
            FireBallDownLeft.transform.localScale = Vector3.one;

            GameObject[] fireballs = new GameObject[] { FireBallUp, FireBallDown, FireBallRight, FireBallLeft, FireBallUpRight, FireBallDownLeft };
            Singleton2Mono<AudioManager>.GetInstance().PlayFireRain2();
            yield return new WaitForSeconds(0.2f);

            // 火球动画
            for (int i = 0; i < fireballs.Length; i++)
            {
                // Each ball moves linearly to local zero in 0.3 s; the wait below has the same
                // length, so the explosion appears as they arrive.
                iTween.MoveTo(fireballs[i], iTween.Hash("position", Vector3.zero, "time", 0.3f, "islocal", true, "easeType", iTween.EaseType.linear));
            }

            yield return new WaitForSeconds(0.3f);
             
            //爆炸动画
            GameObject explosion = UnityEngine.Object.Instantiate(fxObjs[3]) as GameObject;
            explosion.transform.parent = backLayer.transform;
            explosion.transform.localPosition = Vector3.zero;
            explosion.transform.localScale = Vector3.one;

            // Only the two backdrop objects are removed here; the fireballs are reused for the
            // scatter stage.
            NGUITools.Destroy(downobj);
            NGUITools.Destroy(fireobj);

            //fireball做扩散动画
            for (int i = 0; i < fireballs.Length; i++)
            {
                // Each end point is random, with x in [-114, 114) and y in [-86, 86). Each path
                // has 1 to 4 bends (int Range excludes 5), each about 50 units off the line. With
                // movetopath false, iTween adds no leg to the path start, which is already each
                // ball's position.
                iTween.MoveTo(fireballs[i], iTween.Hash("path", GenerateRandomPath(Vector3.zero, new Vector3(Random.Range(-3 * 38, 3 * 38), Random.Range(-86, 86), 0), Random.Range(1, 5), 50.0f), "islocal", true, "movetopath", false, "time", 0.4, "easetype", iTween.EaseType.linear));
            }
            Singleton2Mono<AudioManager>.GetInstance().PlayFireRain3();

            yield return new WaitForSeconds(0.6f);
            // For example, attackValue 50 and main-hand attack 40 give ceil(15) + 40 = 55 per
            // monster.
            int damage = Mathf.CeilToInt(owner.attackValue * 0.3f) + owner.GetAttackValue(EquipSlot.eMainHand);
            // 每只怪物承受所有伤害
            List<Monster> list = GameData.GetCanUseListenMonster();
            for (int i = 0; i < list.Count; i++)
            {
                Monster monster = list[i];
                // Null or already-dead entries are skipped, so only live monsters take the fire
                // damage.
                if (monster != null && monster.state != ActorState.eDied)
                    monster.BeHurtByMagic(damage, MagicType.eFire);
            }
        }
    }

    //随机路径iTweenpath
    private Vector3[] GenerateRandomPath(Vector3 startPos, Vector3 endPos, int point, float maxDistance)
    {
        // The path holds point + 2 entries: the start, the bend points, then the end.
        Vector3[] path = new Vector3[point + 2];

        float dx = endPos.x - startPos.x;
        float dy = endPos.y - startPos.y;
        path[0] = startPos;
        path[path.Length - 1] = endPos;
        for (int i = 1; i < path.Length - 1; i++)
        {
            // Bends are spaced by i / path.Length: with 2 bends (length 4) they sit at 1/4 and 2/4
            // of the way.
            float elapsedPercentage = (float)i / path.Length;
            // The sign comes from (-1) to a random power in 0..9, so a bend goes to either side;
            // the magnitude is 0.5 to 1.5 times maxDistance, for example 25 to 75 for 50.
            float distance = Mathf.Pow(-1, UnityEngine.Random.Range(0, 10)) * maxDistance * UnityEngine.Random.Range(0.5F, 1.5F);

            // 初始点
            Vector3 p = new Vector3(startPos.x + elapsedPercentage * dx, startPos.y + elapsedPercentage * dy, 0);
            // A level line has no finite perpendicular slope: the point bends straight up or down.
            if (dy == 0)
            {
                path[i] = new Vector3(p.x, p.y + distance, 0);
                continue;
            }
            // 斜率k=y1-y2/x1-x2
            float k1 = (endPos.y - startPos.y) / (endPos.x - startPos.x);
            // 函数常数项设为b1
            float b1 = startPos.y - k1 * startPos.x;
            // 斜率k2=-1/k1,点在一次函数y=k1*x+b1上
            float k2 = -1.0f / k1;
            // 点p的常数项设为b2
            float b2 = p.y - k2 * p.x;

            // The bend point is where the perpendicular y = k2·x + b2 crosses a circle of radius
            // |distance| around p; substituting one into the other gives a·x² + b·x + c = 0 with
            // these coefficients.
            float a = 1 + Mathf.Pow(k2, 2);
            float b = 2 * (k2 * b2 - p.x - k2 * p.y);
            float c = Mathf.Pow(p.x, 2) + Mathf.Pow(b2, 2) - 2 * b2 * p.y + Mathf.Pow(p.y, 2) - Mathf.Pow(distance, 2);
            float resultX = 0;
            // Because a > 0, the + root is the larger x; the sign of distance thus chooses which
            // side of the line the point lands on.
            if (distance > 0)
                resultX = (-b + Mathf.Sqrt(Mathf.Pow(b, 2) - 4 * a * c)) / (2 * a);
            else
                resultX = (-b - Mathf.Sqrt(Mathf.Pow(b, 2) - 4 * a * c)) / (2 * a);
            //using y=kx+b 求点坐标
            float resultY = k2 * resultX + b2;
            path[i] = new Vector3(resultX, resultY, 0);
        }
        return path;
    }

    /// <summary>
    /// The coroutine runs on the owner, so Unity stops it if the owner's GameObject is deactivated
    /// or destroyed.
    /// </summary>
    protected void SetEffect()
    {
        // Play fx
        owner.StartCoroutine(ShowFx());
    }

    /// <summary>
    /// Only the owner's eUndead is removed; a ShowFx that is already running keeps going.
    /// </summary>
    public override void EndWork()
    {
        owner.RemoveBuff(ActorBuffState.eUndead);
    }
}
