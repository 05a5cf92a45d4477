/*
 * Handles a monster's death, the player's clicks on it and the hero-versus-monster exchange that a
 * click starts. On death it refreshes the grids around the monster, handles boss music, fires
 * quest event checks and unlocks kill-count achievements. A valid left click picks an order from
 * actionSeq, and the hero attacks either after or before CounterAttack is called. The monster's
 * attack coroutines wait for isBeAtkRoundEnd and then go through MonsterBase.QueueMonsterAttacks
 * and GameData.ApplyAction. The rest covers info tooltips, cursor type, tween speed scaling, magic
 * resistance reduction and re-rolling the magical prize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 怪物
/// </summary>
public class Monster : MonsterBase
{
    #region 方法
    protected override void OnDied()
    {
        //如果是降落者模式 或者 是遇难场景 死亡后将从消失名单中移除
        if (GameData.mode == GameMode.eDownthrow || (SpecialSceneManager.curSpecialScene != null && SpecialSceneManager.curSpecialScene.type == SpecialSceneType.eDisappearing))
        {
            // The monster's matrix position is the key used to remove it from the disappeared
            // list; this runs before base.OnDied.
            DisappearinglScene.RemoveFromDisappearedList(MatrixPos);
        }

        base.OnDied();

        //记录怪物周围矩阵的状态
        //非远程怪须进行下面的处理
        if (rangeMode != AttackRange.eRemote)
        {
           
            UpdateGrids(true, false, false);
            // Explored/blocked state and then trap-ground state are recomputed only after the
            // grids around the monster have been updated.
            GridWork.UpdateGridExploredAndBlocked();
            GridWork.UpdateGridTrapGround();
        }
        else if (rangeMode == AttackRange.eRemote)
        {
            if (GridWork.IsNextToGround((int)matrixPos.x, (int)matrixPos.y))
            {
                // With isClearGridOnDie set, the grid refresh passes true as the first argument, the same call
                // melee monsters make; otherwise it passes false.
                if (isClearGridOnDie)
                {
                    UpdateGrids(true, false, false);
                }
                else
                {
                    UpdateGrids(false, false, false);
                }
            }
            else
            {
                // A ranged monster that does not border ground refreshes no grids now; its
                // position is only recorded in GridWork.remoteMonsterGridList.
                GridWork.remoteMonsterGridList.Add(matrixPos);
            }
        }

        //如果是首领怪物（非附属怪）
        if (monsterLvlType == MonsterLevelType.eBoss && !isBossSubMonster)
        {
             // Only a boss that is not a sub-monster plays the arena win sound, resets scene music
             // and sets the three-star flag.
             Singleton2Mono<AudioManager>.GetInstance().PlayArenaWin();
             // The music index is one below the current level point, e.g. curLvlPoint 3 passes 2.
             DiabloScene.InitMusic(GameData.curLvlPoint - 1);
             GameData.isExist3star = true;
        }

        if (UICamera.hoveredObject == gameObject)
        {
            // If the cursor is over the dying monster, its hover handling is ended here.
            OnCursorOff();
        }

        //如果怪物类型是食人魔
        if (monsterType == MonsterType.eOgre)
        {
            // The ogre-kill condition is true only while the ogre chieftain trigger is checked,
            // then reset so no later check sees it.
            GameData.mapEventConditionSet(QuestEventCondType.eKillOgre, true);
            EventManager.CheckEventTriggerByType(QuestEventType.eOgreChieftain);
            GameData.mapEventConditionSet(QuestEventCondType.eKillOgre, false);
        }

        // The kill-monster condition is likewise set only around the two checks below and cleared
        // afterwards.
        GameData.mapEventConditionSet(QuestEventCondType.eKillMonster, true);
        EventManager.CheckEventTriggerByType(QuestEventType.eInBloodBath);
        EventManager.CheckEventTriggerByType(QuestEventType.eEscapeFromCage);
        GameData.mapEventConditionSet(QuestEventCondType.eKillMonster, false);

        //判断成就
        var totalKill = DataStatistics.data.killNormalMonsterCounts + DataStatistics.data.killEliteMonsterCounts + DataStatistics.data.killBossMonsterCounts
            + DataStatistics.total.killNormalMonsterCounts + DataStatistics.total.killEliteMonsterCounts + DataStatistics.total.killBossMonsterCounts;

        //限时挑战
        if (totalKill % 50 == 0)
        {
            // totalKill sums normal, elite and boss kills from both data and total, e.g. 30+15+5 =
            // 50 passes the check while 51 does not; a sum of 0 also passes.
            EventManager.CheckEventTriggerByType(QuestEventType.eSoulSanctuary);
        }

        //你他喵是个杀人魔？
        if (totalKill >= 200)
        {
            // Once the sum reaches 200, the unlock call repeats on every later death.
            Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH27);
        }

        //精英猎手
        if (DataStatistics.data.killEliteMonsterCounts + DataStatistics.total.killEliteMonsterCounts >= 15)
        {
            // Elite kills from data and total are added, e.g. 10+5 = 15 unlocks.
            Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH28);
        }
    }

    public override void OnLeftClick()
    {
        //如果玩家处于死亡状态 或者当前行为不处于攻击状态 或者该怪被石化，无法点击攻击
        Hero player = Hero.getInstance();
        // Besides the cases in the comment above, a click is also refused until this monster's
        // round has ended, all monster attacks are done and all hero actions are finished.
        if (player == null || !isRoundEnd || HasDebuffState(ActorDebuffState.ePetrochemical) || !MonsterBase.isAllAttacksDone || !Hero.isActionsAllOk)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            return;
        }

        //如果正在使用斩杀技能 攻击
        if (player.isKillerMode)
        {
            // Killer mode kills the monster outright through SetState, with no hero attack and no
            // counterattack, then applies the action and resets event work state.
            SetState(ActorState.eDied, false);
            GameData.ApplyAction();
            GameData.ResetEventsWorkState();
            return;
        }

        //如果正处于隐身状态 随着攻击取消隐身
        if (player.HasBuffState(ActorBuffState.eInvisible))
        {
            // Invisibility is removed before any attack in this click is resolved.
            InvisibleSkill.UnInit(player);
        }
        //如果不是已死亡，并且选择技能成功（除了terror其他都会成功），并且设置了怪物
        if (state != ActorState.eDied
            && SkillUI.SetMonster(this)
            && PropUI.SetMonster(this))
        {
            //攻击对象数量
            attackActorCount = 0;

            //对近战怪 或者 满足远程怪攻击条件的进行处理
            bool isRemoteReachable = (rangeMode == AttackRange.eRemote) &&
                        (GridWork.IsNextToGround((int)matrixPos.x, (int)matrixPos.y) || player.HasRemoteWeapon());

            //行动优先级高于对方
            if (actionSeq == ActionSquence.eFirst)
            {
                // With priority, CounterAttack is called before the hero attacks; with low
                // priority the hero attacks first and may kill the monster before it can strike
                // back.
                OnLeftClickWithPriority(player, isRemoteReachable);
            }
            else
            {
                OnLeftClickWithLow(player, isRemoteReachable);
            }
        }
    }

    protected virtual void OnLeftClickWithPriority(Hero hero, bool isRemoteReachable)
    {
        //是否能攻击
        var canAttack = false;

        // A hit is possible for melee monsters, in any arena fight, or for a ranged monster that
        // is next to ground or faced with a hero holding a remote weapon; otherwise a toast asks
        // for a remote weapon.
        if (rangeMode == AttackRange.eClose || GameData.isArenaFight || isRemoteReachable)
        {
            // attackActorCount is reset to 0 in OnLeftClick and counts the actors taking part in
            // this exchange.
            attackActorCount++;
            canAttack = true;
        }

        if (state != ActorState.eDied)
        {
            if (canAttack)
            {
                // CounterAttack starts the monster's coroutine, which waits until isBeAtkRoundEnd
                // is true before it attacks, and only then does the hero's AttackTarget run.
                CounterAttack(hero);
                hero.AttackTarget(this, true);
            }
            else if (!isRemoteReachable)
            {
                CommonTooltip.Instance.ShowToast(Localization.Get("at_please_use_remote_weapon"), 3f);
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            }
        }
    }

    protected virtual void OnLeftClickWithLow(Hero hero, bool isRemoteReachable)
    {
        //是否能攻击
        var canAttack = false;

        if (rangeMode == AttackRange.eClose || GameData.isArenaFight || isRemoteReachable)
        {
            attackActorCount++;
            // The hero strikes first, so the state check below sees whether this hit killed the
            // monster.
            hero.AttackTarget(this, true);
            canAttack = true;
        }

        if (state != ActorState.eDied)
        {
            if (canAttack)
            {
                CounterAttack(hero);
            }
            else if (!isRemoteReachable)
            {
                CommonTooltip.Instance.ShowToast(Localization.Get("at_please_use_remote_weapon"), 3f);
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            }
        }
        else
        {
            // When the hero's hit kills the monster, Update is called here, before the death
            // bookkeeping in QueueMonsterAttacks, so the death state is applied first.
            Update();
            // Summoned monsters skip queuing monster attacks and applying the action after their
            // death.
            if (!isSummoned)
            {
                MonsterBase.QueueMonsterAttacks(this, true);
                GameData.ApplyAction();
            }
        }
    }

    public override void OnRightClick()
    {
        //显示怪物信息
        CommonTooltip.Instance.ShowMonsterTip(true, this, isShowInfo);
        // Only the first right click passes a true isShowInfo; later clicks pass false.
        isShowInfo = false;
    }

    //怪物信息面板是否正显示该怪物
    public bool isVisiable()
    {
        CommonTooltipMonster tip = CommonTooltip.Instance.monsterTip;
        // True only when the shared monster tooltip is bound to this monster and its object is
        // active.
        return tip.mMonsterAttr == this && tip.gameObject.activeSelf;
    }

    //显示或隐藏怪物信息
    public void ShowOrHideMonsterInfo()
    {
        // Toggles the tooltip, opening it when it is not showing this monster and closing it when
        // it is.
        CommonTooltip.Instance.ShowMonsterTip(!isVisiable(), this, false);
    }

    public virtual void CounterAttack(Actor target)
    {
        // An inactive monster ends both round flags at once and hands QueueMonsterAttacks a null actor, so the turn
        // still advances without any attack.
        if (HasBehaviorState(ActorBehaviorState.eInActive))
        {
            isAtkRoundEnd = true;
            isRoundEnd    = true;
            MonsterBase.QueueMonsterAttacks(null, false);
            GameData.ApplyAction();
            return;
        }

        // Only eClose and eRemote act; any other range starts no attack.
        switch (rangeMode)
        {
            //近战
            case AttackRange.eClose:
                StartCoroutine(CloseAttack(target));
                break;

            case AttackRange.eRemote:
                // Unlike melee, which queues inside its coroutine after waiting, a ranged monster
                // is queued right after its coroutine starts.
                StartCoroutine(RemoteAttack(target));
                //怪物攻击
                MonsterBase.QueueMonsterAttacks(this, false);
                break;
        }
    }

    //近程怪攻击
    public IEnumerator CloseAttack(Actor target)
    {
        // Polls once per frame until the monster's being-attacked round has ended.
        while (!isBeAtkRoundEnd)
        {
            yield return 0;
        }

        if (!HasBehaviorState(ActorBehaviorState.eCanNotHurt))
        {
            // A monster with the cannot-hurt state does not add to the target's attacker count.
            target.attackActorCount++;
        }
       
        // The monster is queued before it attacks, and the action is applied after the attack.
        MonsterBase.QueueMonsterAttacks(this, false);
        
        AttackTarget(target, true);
        GameData.ApplyAction();
        yield return 0;
    }

    //远程怪攻击
    public IEnumerator RemoteAttack(Actor target)
    {
        while (!isBeAtkRoundEnd)
        {
            yield return 0;
        }

        if (!HasBehaviorState(ActorBehaviorState.eCanNotHurt))
        {
            target.attackActorCount++;

            var isSpecial = false;
            // The loop stops at the first affix of type eSpecialAttack.
            for (var i = 0; i < affixList.Count; i++)
            {
                var monsterAffixAttribute = affixList[i] as MonsterAffixAttribute;
                if (monsterAffixAttribute.type == MonsterAffixType.eSpecialAttack)
                {
                    isSpecial = true;
                    break;
                }
            }

            // The attack round is marked unfinished before the attack animation starts.
            isAtkRoundEnd = false;
            StartCoroutine(PlayAtkAnim(false));

            //如果有闪烁施法特效（闪烁吟唱时间和特效时间：0.1f），除了特殊的施法特效，还有技能自带的施法特效
            if (isSpecial)
            {
                // A special attack shows the effect in two phases, 0.1 seconds apart; any other
                // attack shows only the first phase.
                SkillFxManager.ShowMonsterRemoteAttackFx(this, target, true);
                yield return new WaitForSeconds(0.1f);
                SkillFxManager.ShowMonsterRemoteAttackFx(this, target, false);
            }
            else
            {
                SkillFxManager.ShowMonsterRemoteAttackFx(this, target, true);
            }
        }
        else
        {
            // A cannot-hurt ranged monster calls AttackTarget directly, with no animation, effect
            // or attacker count.
            AttackTarget(target, true);
        }

        GameData.ApplyAction();
        yield return 0;
    }

    //重写点击处理
    public override bool OnClicked()
    {
        // Returns the base result unchanged.
        if (!base.OnClicked())
        {
            return false;
        }

        return true;
    }

    public override void OnCursorOn()
    {
        //自身没有选中技能 并且 英雄也未选中技能
        if (PropUI.GetCurrentSkill() == null && SkillUI.GetCurrentSkill() == null)
        {
            // The attack cursor shows only when neither the prop UI nor the skill UI has a current
            // skill.
            CustomCursor.Instance.Type = CustomCursorType.eAttack;
        }
        else
        {
            //如果选中了技能 则 呼唤鼠标类型为 魔法攻击
            CustomCursor.Instance.Type = CustomCursorType.eMagicAttack;
        }
    }

    protected override void Start()
    {
        base.Start();

        // A ranged monster joins MonsterBase.remoteAttackerList unless its type is listed in GameData.arenaTypeList.
        if (rangeMode == AttackRange.eRemote && GameData.arenaTypeList.IndexOf(monsterType) == -1)
        {
            // Only ranged monsters whose type is not in the arena list join this list.
            MonsterBase.remoteAttackerList.Add(this);
        }
    }

    //传送前去掉留在原处的标记
    public void HideRange()
    {
        // Both the buff marker and the domain marker are hidden.
        ShowBuffMarker(false);
        ShowDomainMarker(false);
    }

    /// <summary>
    /// Each point of speed halves the time of the monster's tweens; a negative one (fog) doubles it.
    /// </summary>
    public void addSpeedVal(int val)
    {
        // Scales by 2^-val, e.g. val 1 gives 0.5, val -1 gives 2 and val 2 gives 0.25. Current
        // durations are multiplied, so a +1 call followed by a -1 call restores them.
        float rate = Mathf.Pow(2f, -val);
        foreach (List<UITweener> list in new List<UITweener>[] { attackTweenList, beAttackTweenList, dodgeTweenList })
        {
            foreach (UITweener tweener in list)
            {
                // Attack, be-attacked and dodge tweens are all scaled by the same rate.
                tweener.duration *= rate;
            }
        }
    }

    //按比例去掉魔法抗性（1为全部）
    public void ChangeMagicReduce(float rate)
    {
        BaseAttribute attr = new BaseAttribute();
        // The reduction is taken from the full resist rate when this is called, e.g. a full rate
        // of 0.4 with rate 0.5 adds a temporary -0.2.
        attr.extAttr.resistRate = -fullAttr.extAttr.resistRate * rate;
        SetTempAttribute(attr, true);
    }

    //重新掷魔法怪的奖励（死亡时回蓝），同Start
    public void RefreshPrize()
    {
        RollMagical();
        // The background sprite is recomputed after re-rolling so that it matches the new
        // isMagical value.
        bgComponent.spriteName = GetBgSpriteName(monsterLvlType, isMagical);
    }
    #endregion

}
