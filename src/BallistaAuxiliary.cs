/*
 * A ballista fires once along one grid direction. Clicking it before a direction is set opens the
 * direction chooser, which feeds SetDirection. That rotates the bow sprite through FitPosition,
 * and half a second later Shoot damages every listening monster in that line. Shot ballistas are
 * kept in the static usedList until Reset takes them out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class BallistaAuxiliary : AuxiliaryBase
{
    public MutiSpriteAnimation spriteAni;
    protected ToolTipAlignType direction;

    /// <summary>
    /// Static, so it holds shot ballistas from every instance; Reset is the only shown removal.
    /// </summary>
    public static List<BallistaAuxiliary> usedList = new List<BallistaAuxiliary>();

    private bool settedDirection = false;

    protected override void Start()
    {
        base.Start();
        Singleton2Mono<AudioManager>.GetInstance().PlayBowAppear();
    }

    public void SetDirection(ToolTipAlignType dir)
    {
        direction = dir;
        FitPosition();
        settedDirection = true;
        // The shot happens 0.5 seconds later through a coroutine, after the sprite has already
        // been rotated.
        StartCoroutine(DelayMethod());
    }

    private IEnumerator DelayMethod()
    {
        yield return new WaitForSeconds(0.5f);
        Shoot();
    }

    /// <summary>
    /// Runs the base placement, then reapplies the rotation, so any repositioning keeps the bow
    /// facing its direction.
    /// </summary>
    public override void FitPosition()
    {
        base.FitPosition();
        ChangeDirection();
    }

    protected void ChangeDirection()
    {
        // An unset direction gets a random one. Integer Random.Range excludes its upper bound, so
        // it yields 1 to 4. A value that matches no case leaves the sprite as it is.
        if (direction == ToolTipAlignType.eUnKnown)
        {
            direction = (ToolTipAlignType)UnityEngine.Random.Range(1, 5);
        }
        switch (direction)
        {
            case ToolTipAlignType.eTop:
                spriteAni.transform.localRotation = Quaternion.Euler(0, 0, 0);
                spriteAni.transform.localPosition = new Vector3(0, 20, 0);
                break;
            case ToolTipAlignType.eBottom:
                spriteAni.transform.localRotation = Quaternion.Euler(0, 0, 180);
                spriteAni.transform.localPosition = new Vector3(0, -20, 0);
                break;
            case ToolTipAlignType.eLeft:
                spriteAni.transform.localRotation = Quaternion.Euler(0, 0, 90);
                spriteAni.transform.localPosition = new Vector3(-20, 0, 0);
                break;
            case ToolTipAlignType.eRight:
                spriteAni.transform.localRotation = Quaternion.Euler(0, 0, 270);
                spriteAni.transform.localPosition = new Vector3(20, 0, 0);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Selects monsters strictly beyond this cell along the direction. eTop and eBottom compare x
    /// with equal y, while eLeft and eRight compare y with equal x. For example, at (3,4) facing
    /// eTop, a monster at (1,4) is hit, but monsters at (1,5) and (5,4) are not.
    /// </summary>
    protected List<Monster> GetMonsterListByDirection()
    {
        List<Monster> monsterList = new List<Monster>();
        List<Monster> mList = GameData.GetCanUseListenMonster();
        foreach (var monster in mList)
        {
            switch (direction)
            {
                case ToolTipAlignType.eTop:
                    if (monster.MatrixPos.x < MatrixPos.x)
                    {
                        if (monster.MatrixPos.y == MatrixPos.y)
                            monsterList.Add(monster);
                    }
                    break;
                case ToolTipAlignType.eBottom:
                    if (monster.MatrixPos.x > MatrixPos.x)
                    {
                        if (monster.MatrixPos.y == MatrixPos.y)
                            monsterList.Add(monster);
                    }
                    break;
                case ToolTipAlignType.eLeft:
                    if (monster.MatrixPos.x == MatrixPos.x)
                    {
                        if (monster.MatrixPos.y < MatrixPos.y)
                            monsterList.Add(monster);
                    }
                    break;
                case ToolTipAlignType.eRight:
                    if (monster.MatrixPos.x == MatrixPos.x)
                    {
                        if (monster.MatrixPos.y > MatrixPos.y)
                            monsterList.Add(monster);
                    }
                    break;
            }
        }
        return monsterList;
    }

    public override void OnLeftClick()
    {
        base.OnLeftClick();
        // Once a direction is set, the chooser is not shown again, even before the shot fires.
        if (settedDirection)
        {
            return;
        }
        CommonTooltip.Instance.ShowXbowDirection(true, this);
    }

    private void Shoot()
    {
        // isUsed limits the ballista to one shot until Reset clears it.
        if (isUsed)
            return;
        Singleton2Mono<AudioManager>.GetInstance().PlayBowShot();
        spriteAni.PlayAtSheetIndex(1, false);
        isUsed = true;
        List<Monster> monsterList = GetMonsterListByDirection();
        if (monsterList.Count > 0)
        {
            foreach (var item in monsterList)
            {
                item.ChangeDebuff(ActorDebuffState.eForceBeHurted);
                // Every monster in the line gets the forced-hurt debuff first, then damage equal
                // to GameData.ballistaAttr.hp.
                item.BeHurt(GameData.ballistaAttr.hp);
            }
        }
        StatisticsAuxiliary();
        usedList.Add(this);
    }

    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, auxiliaryAttr.name, auxiliaryAttr.detail, sprite.atlas, "bow", null, null, !hasStartShowed);
    }

    public void Reset()
    {
        usedList.Remove(this);
        isUsed = false;
        settedDirection = false;
    }
}
