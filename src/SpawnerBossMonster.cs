/*
 * A boss that walls off its exit cells, summons sub-monsters and grows stronger as its hp falls.
 * Start reserves the cells and attaches an exit guard affix owned by the boss. It loads summon
 * clones one level below the boss, spawns five sub-monsters over a quarter second and starts the
 * AI. EveryRound spawns on a counter while fewer than maxSummonCount monsters are alive. At hp
 * thresholds it buffs attack and kills the other monster types in a wave. After the boss dies,
 * Update kills every other monster.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 召唤boss
/// </summary>
public class SpawnerBossMonster : Monster
{
    protected int summonRoundCount; //计数，召唤，若达到 summonFrequency，则开始召唤
    protected int addAttrRoundCount; //计数，加属性，若达到 addAttrFrequency，则开始加属性

    protected MonsterType[] summonMonsters = new MonsterType[] { MonsterType.eSubMonster1 }; //被召唤的小怪是什么类型
    protected List<MonsterAttrClone> summonedMonsters = new List<MonsterAttrClone>(); //被召唤的小怪的属性
    protected int summonFrequency = 2; //召唤小怪的间隔
    protected int maxSummonCount = 10; //boss身边小怪数量不能超过10个
    protected List<Vector2> exitAreaList = new List<Vector2>(); //出口区域格子
    protected bool isRun = true;

    #region override Monster
    public SpawnerBossMonster()
    {
    }

    /// <summary>
    /// Removes the cells at every GameMacro.RoundArray offset around pos from
    /// GameData.usableGridList, so SpawnMonsters cannot pick them.
    /// </summary>
    protected void RemoveMonsterGrid(Vector2 pos)
    {
        for (int i = 0; i < GameMacro.RoundArray.GetLength(0); i++)
        {
            // Each row of RoundArray is an x,y offset. The sums are truncated to ints before the
            // Vector2 is removed.
            int x = (int)(pos.x + GameMacro.RoundArray[i, 0]);
            int y = (int)(pos.y + GameMacro.RoundArray[i, 1]);
            GameData.usableGridList.Remove(new Vector2(x, y));
        }
    }

    protected void CheckMonsterGrid()
    {
        // The boss is placed at its cell shifted by -FadeWidth/2 in x and +FadeHeight/2 in y.
        this.transform.localPosition = GridBase.GetGridPosition((int)matrixPos.x, (int)matrixPos.y, -1f) - new Vector3(GameMacro.FadeWidth / 2, -GameMacro.FadeHeight / 2, 0);
        // The exit area is the 2x2 block of the boss cell and the cells one lower in x, in y and
        // in both. For a boss at (5,5) that is (5,5), (4,5), (4,4) and (5,4).
        float offsetX = MatrixPos.x - 1;
        float offsetY = MatrixPos.y - 1;
        exitAreaList.Add(MatrixPos);
        exitAreaList.Add(new Vector2(offsetX, MatrixPos.y));
        exitAreaList.Add(new Vector2(offsetX, offsetY));
        exitAreaList.Add(new Vector2(MatrixPos.x, offsetY));

        for (int i = 0; i < exitAreaList.Count; ++i)
        {
            // Each exit cell and each RoundArray neighbour of it leaves usableGridList, so
            // SpawnMonsters cannot pick them.
            GameData.usableGridList.Remove(exitAreaList[i]);
            RemoveMonsterGrid(exitAreaList[i]);
        }
    }

    protected override void Start()
    {
        base.Start();
        CheckMonsterGrid();

        //出口光环影响
        AffixSkillBase exitGuard = new ExitGuardAffix();
        exitGuard.SetOwner(this);

        for (int i = 0; i < summonMonsters.Length; i++)
        {
            List<MonsterAttrClone> clones = MonsterDatabase.GetMonsterCloneByType(summonMonsters[i]);
            for (int j = 0; j < clones.Count; j++)
            {
                MonsterAttrClone temp = clones[j];
                if (temp != null)
                {
                    // Each template is set one level below the boss. SpawnMonsters deep-clones
                    // from these and sets the level again.
                    temp.level = level - 1;
                    summonedMonsters.Add(temp);
                }
            }
        }

        StartCoroutine("InitSubMonsters");

        StartMonAI();
    }

    IEnumerator InitSubMonsters()
    {
        for (int i = 0; i < 5; i++)
        {
            yield return new WaitForSeconds(0.05f);
            SpawnMonsters();
        }
        yield return 0;
    }

    protected override void Update()
    {
        base.Update();

        // This runs every frame once the boss is dead. Clearing isRun ends the IBack2Game loop,
        // and every other entry in AliveMonsterList is set to died.
        if(state == ActorState.eDied)
        {
            this.isRun = false;
            List<object> lstMonster = GameData.AliveMonsterList;
            foreach (Monster mon in lstMonster)
            {
                if (mon != null && mon != this)
                {
                    mon.ChangeState(ActorState.eDied, false);
                }
            }
        }
    }

    public IEnumerator IBack2Game()
    {
        while(this.isRun)
        {
            // Every half second while isRun holds, all-immunity is set once the hero's actions and
            // all monster attacks are done.
            if (Hero.isActionsAllOk && MonsterBase.isAllAttacksDone)
                SetBuff(ActorBuffState.eAllImmune);
            yield return new WaitForSeconds(0.5f);
        }
    }

    public override bool AttackMon(Actor target)
    {
        // A 0.5 chance roll sets all-immunity on the boss before the base attack runs.
        if (CommonUtils.RollChance(0.5f))
        {
            this.SetBuff(ActorBuffState.eAllImmune);
        }

        return base.AttackMon(target);
    }

    /// <summary>
    /// boss总 buff
    /// </summary>
    public void AddBossBuff(float rate)
    {
        BaseAttribute skillAttr = new BaseAttribute();
        skillAttr.extAttr.atkRate = rate;
        // The rate goes into a temporary attribute as atkRate, with refresh passed as true.
        SetTempAttribute(skillAttr, true);
    }

    public override bool EveryRound()
    {
        if (!base.EveryRound())
            return false;

        //每一回合　召唤小怪
        if (GameData.AliveMonsterList.Count < maxSummonCount)
        {
            // The counter grows on rounds without a spawn and resets after one. With
            // summonFrequency 2 it goes 0, 1, 2 and spawns on the third counted round. It stays
            // put while the alive count is at the cap.
            if(this.summonRoundCount != 0 && this.summonRoundCount % summonFrequency == 0)
            {
                SpawnMonsters();
                this.summonRoundCount = 0;
            }
            else
            {
                this.summonRoundCount++;
            }
        }

        // Each threshold fires once, in order, and at most one per round. If hp drops from 0.8 to
        // 0.05 in one hit, it still takes three rounds for all three boosts to apply.
        if(this.hpRate < 0.7f && this.addAttrRoundCount < 1)
        {
            AddBossBuff(0.15f);
            skillWave(0.05f);
            this.addAttrRoundCount++;
        }
        else if(this.hpRate < 0.4 && this.addAttrRoundCount < 2)
        {
            AddBossBuff(0.15f);
            skillWave(0.05f);
            this.addAttrRoundCount++;
        }
        else if(this.hpRate < 0.1 && this.addAttrRoundCount < 3)
        {
            AddBossBuff(0.15f);
            skillWave(0.05f);
            this.addAttrRoundCount++;
        }

        return true;
    }

    protected void SpawnMonsters()
    {
        // The int Random.Range excludes its upper bound, so the index is valid when
        // summonedMonsters is non-empty.
        int index = Random.Range(0, summonedMonsters.Count);
        MonsterAttrClone monster = summonedMonsters[index].DeepClone();
        monster.monsterLvlType = MonsterLevelType.eSubMonster;
        // At least two usable cells are needed. The chosen cell is removed so a later spawn cannot
        // reuse it.
        if (monster != null && GameData.usableGridList.Count > 1)
        {
            index = Random.Range(0, GameData.usableGridList.Count);
            Vector2 monsterPos = GameData.usableGridList[index];
            GameData.usableGridList.RemoveAt(index);
            monster.level = level - 1;
            Monster mon = MonsterFactory.GetInstance(monster, MaskGrid.GetGridPosition((int)monsterPos.x, (int)monsterPos.y, (int)this.transform.position.z), MonsterSizeType.eNormal);
            // The suffix is 1, 2 or 3, since the int upper bound is excluded.
            mon.avatarSpriteName = "npc_zhangyuxiaoguai0" + Random.Range(1, 4).ToString();
            mon.isBossSubMonster = true;
        }
    }

    /// <summary>
    /// 怪物波攻击
    /// </summary>
    protected void skillWave(float val)
    {
        // totalVal counts every entry in AliveMonsterList before any are killed, so 6 alive with
        // val 0.05 gives 0.3 to AttackHero.
        float totalVal = GameData.AliveMonsterList.Count * val;
        for (int i = 0; i < GameData.AliveMonsterList.Count; i++)
        {
            Monster monster = (Monster)GameData.AliveMonsterList[i];
            // Monsters that share the boss's monsterType, the boss included, are spared.
            if (monster != null && monster.monsterType != this.monsterType)
            {
                monster.ChangeState(ActorState.eDied, true);
            }
        }
        this.AttackHero(totalVal);
    }

    public override int GetKillScore()
    {
        // The score scales with the current level point, so 3 gives 3000.
        return 1000 * GameData.curLvlPoint;
    }
    #endregion
}
