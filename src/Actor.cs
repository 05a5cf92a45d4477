using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Base of everything that fights on the board: Hero, MonsterBase and Puppet.
/// Numbers: baseAttr (own stats) + bonusAttr (affixes, buffs) = fullAttr (the maximum);
/// curAttr holds the current hp and magic and the numbers in use. gearDamage is the current armour.
/// X.AttackTarget(Y) / X.Attack(Y): X attacks Y; Y.Defense(...) works out the hit, AtkExecuteEvent
/// applies it. Callers reach many members under several names: the extra names are one-line
/// aliases of the member that does the work.
/// </summary>
public class Actor : GridBase
{
    public class BattleStatus
    {
        public bool isCritical;
    }

    #region fields
    public int id;
    public int level = 1;
    public string actorName;
    public string actorDetail;
    public ActorState state = ActorState.eAlive;
    public AttackMode attackMode;
    public AttackRange rangeMode;
    public MagicType magicType;
    public ActionSquence actionSeq;

    public BaseAttribute baseAttr = new BaseAttribute();
    public BaseAttribute bonusAttr = new BaseAttribute();
    public ActorAttribute fullAttr = new ActorAttribute();
    public ActorAttribute curAttr = new ActorAttribute();
    public int gearDamage;
    public BattleStatus curBattleStatus = new BattleStatus();

    public ArrayList equipList = new ArrayList();
    public ArrayList skillList = new ArrayList();
    public List<AutoWorkBase> autoworkList = new List<AutoWorkBase>();
    public List<SkillReleaseState> skillReleaseStateList = new List<SkillReleaseState>() { SkillReleaseState.eIdle, SkillReleaseState.eIdle, SkillReleaseState.eIdle };

    public List<AffixSkillBase> attrAffixList = new List<AffixSkillBase>();
    public List<AffixSkillBase> roundAffixList = new List<AffixSkillBase>();
    public List<AffixSkillBase> gridRoundAffixList = new List<AffixSkillBase>();
    public List<AffixSkillBase> gridTurnOverAffixList = new List<AffixSkillBase>();
    public List<AffixSkillBase> combatBeforeAtkAffixList = new List<AffixSkillBase>();
    public List<AffixSkillBase> combatAtkAffixList = new List<AffixSkillBase>();
    public List<AffixSkillBase> combatBeforeBeAtkAffixList = new List<AffixSkillBase>();
    public List<AffixSkillBase> combatBeAtkAffixList = new List<AffixSkillBase>();
    public List<AffixSkillBase> diedAffixList = new List<AffixSkillBase>();
    public List<AffixSkillBase> equipReplaceAffixList = new List<AffixSkillBase>();

    protected List<ActorBuffState> buffList = new List<ActorBuffState>();
    public List<ActorDebuffState> debuffList = new List<ActorDebuffState>(); // debuffs
    protected List<ActorBehaviorState> behaviorList = new List<ActorBehaviorState>();
    protected Dictionary<ActorDebuffState, GameObject> debuffFxMap = new Dictionary<ActorDebuffState, GameObject>();
    public Queue<InfoShowObject> infoQueue = new Queue<InfoShowObject>();

    // Result of the last hit taken, read by the combat affixes.
    public BeAttackStatusType beAttackState;
    [HideInInspector]
    public Actor attackActor;
    public bool isBeHited;
    public int realDmgBack;

    public int attackActorCount;
    public bool isInit;
    public bool isFirstAppeard;
    public bool isExistForever;
    public bool isAppeared;
    public bool isRoundEnd = true;
    public bool isAtkRoundEnd = true;
    public bool isBeAtkRoundEnd = true;
    public bool isDualWield;
    public bool isEnchanting;
    public bool isCrushBlockGrid;
    // A summoned copy: it leaves no drop and gives no experience.
    public bool isSummoned;
    // The attack worked out last by CalcAtkNum.
    public int lastAtkNum;
    #endregion

    #region names of the numbers
    // The full armour.
    public int MaxArmor { get { return Mathf.CeilToInt((fullAttr.maxDEF + fullAttr.extAttr.armor) * (1f + fullAttr.extAttr.armorRate)); } }

    public int Blood { get { return curAttr.hp; } }
    public int MaxHp { get { return fullAttr.GetFullHp(); } }
    public float hpRate { get { return 1f * curAttr.hp / MaxHp; } }
    public int magic { get { return curAttr.magic; } }
    public int CurMp { get { return curAttr.magic; } }
    public int MaxMp { get { return fullAttr.GetFullMp(); } }
    public float mpRate { get { return 1f * curAttr.magic / MaxMp; } }
    public int curAttrDex { get { return curAttr.dex; } }
    public int curAttrIntl { get { return curAttr.intelligence; } }
    public int attackValue { get { return curAttr.damage; } }
    public float attackProbability { get { return 1f + curAttr.extAttr.hitRate; } }
    public float defenseProbability { get { return curAttr.extAttr.dodgeRate; } }
    // How strongly an effect works on this actor.
    public float BeEffectRatio { get { return 1f - curAttr.extAttr.resistRate; } }
    #endregion

    public static Actor GetActor(GameObject obj)
    {
        return obj.GetComponent<Actor>();
    }

    #region unity
    protected override void Awake()
    {
        base.Awake();
        RefreshEquipBonus(true, false);
    }

    /// <summary>
    /// Shows one queued floating number a frame.
    /// </summary>
    protected override void Update()
    {
        base.Update();
        if (infoQueue.Count > 0)
        {
            InfoShowFactory.Show(infoQueue.Dequeue());
        }
    }

    public void OnCursorOff()
    {
        CustomCursor.Instance.Type = CustomCursorType.eNormal;
    }
    #endregion

    #region attributes
    /// <summary>
    /// fullAttr = baseAttr + bonusAttr; curAttr takes the new numbers and keeps hp and magic
    /// (filled up for a new actor or a new level). Armour grows with its maximum.
    /// </summary>
    public virtual void RefreshEquipBonus(bool isNewPlayer, bool isAdvancedLevel, bool useBackup = false)
    {
        int hp = curAttr.hp;
        int mp = curAttr.magic;
        int oldArmor = MaxArmor;
        fullAttr = new ActorAttribute();
        fullAttr.Add(baseAttr, 1);
        fullAttr.Add(bonusAttr, 1);
        curAttr = new ActorAttribute();
        curAttr.Add(fullAttr, 1);
        bool isFull = isNewPlayer || isAdvancedLevel;
        curAttr.hp = isFull ? MaxHp : Mathf.Min(hp, MaxHp);
        curAttr.magic = isFull ? MaxMp : Mathf.Min(mp, MaxMp);
        gearDamage = Mathf.Clamp(isFull ? MaxArmor : gearDamage + MaxArmor - oldArmor, 0, MaxArmor);
        EquipAffected();
        SetEquipSlotAndHandleSpecialCase(EquipSlot.eMainHand, true);
    }

    public IEnumerator RefreshNextFrame()
    {
        yield return 0;
        RefreshEquipBonus(true, false);
    }

    public void RefreshInTheNextFrame()
    {
        StartCoroutine(RefreshNextFrame());
    }

    /// <summary>
    /// A lasting change of the own stats (events, skills).
    /// </summary>
    public void AddAttrBase(BaseAttribute attr, bool isRefresh)
    {
        baseAttr.Add(attr, 1);
        if (isRefresh)
        {
            RefreshEquipBonus(false, false);
        }
    }

    /// <summary>
    /// A change that an affix or a buff adds and takes back.
    /// </summary>
    public void SetTempAttribute(BaseAttribute attr, bool isRefresh)
    {
        bonusAttr.Add(attr, 1);
        if (isRefresh)
        {
            RefreshEquipBonus(false, false);
        }
    }

    public void UpdateExtAttr(BaseAttribute attr) { SetTempAttribute(attr, true); }

    public void ReduceMaxBlood(float rate)
    {
        bonusAttr.extAttr.hpRate -= rate;
        RefreshEquipBonus(false, false);
    }

    /// <summary>
    /// The numbers as an equipment record: eGetBase the own stats, eGetEnhance what was added, eGetAll both.
    /// </summary>
    public virtual EquipAttribute GetBackupEquip(AttrOperateAction opType = AttrOperateAction.eGetAll)
    {
        EquipAttribute attr = new EquipAttribute();
        if (opType != AttrOperateAction.eGetEnhance)
        {
            attr.Add(baseAttr, 1);
        }
        if (opType != AttrOperateAction.eGetBase)
        {
            attr.Add(bonusAttr, 1);
        }
        return attr;
    }

    #endregion

    #region equipment and attack value
    protected EquipAttribute GetEquip(EquipSlot slot)
    {
        int index = (int)slot;
        return index < equipList.Count ? equipList[index] as EquipAttribute : null;
    }

    /// <summary>
    /// Takes attack mode and magic type from the weapon in the slot.
    /// </summary>
    public virtual void SetAttackModeBySlot(EquipSlot slot)
    {
        EquipAttribute hand = GetEquip(slot);
        if (hand != null)
        {
            attackMode = hand.attackMode;
            magicType = hand.magicType;
        }
    }

    public virtual void EquipAffected()
    {
        SetAttackModeBySlot(EquipSlot.eMainHand);
    }

    /// <summary>
    /// Makes the slot the one that strikes: curAttr.damage = (damage + a roll of the weapon) * (1 + atkRate).
    /// </summary>
    protected virtual void SetEquipSlotAndHandleSpecialCase(EquipSlot slot, bool isCheckSlot = true)
    {
        if (isCheckSlot)
        {
            SetAttackModeBySlot(slot);
        }
        int weapon = 0;
        EquipAttribute hand = GetEquip(slot);
        if (hand != null && hand.isValid)
        {
            weapon = Random.Range(hand.GetMinATK(), hand.GetMaxATK() + 1) + hand.GetAttrBonus();
        }
        curAttr.damage = Mathf.CeilToInt((fullAttr.damage + weapon) * (1f + fullAttr.extAttr.atkRate));
    }

    public void OnPhysicalAtk(EquipSlot slot) { SetEquipSlotAndHandleSpecialCase(slot, true); }

    protected virtual void UnsetEquipSlotAndHandleSpecialCase()
    {
        SetEquipSlotAndHandleSpecialCase(EquipSlot.eMainHand, true);
    }

    /// <summary>
    /// The attack value of the slot.
    /// </summary>
    public int GetAttackValue(EquipSlot slot)
    {
        SetEquipSlotAndHandleSpecialCase(slot, false);
        return curAttr.damage;
    }

    public virtual int CalcAtkNum()
    {
        return GetAttackValue(EquipSlot.eMainHand);
    }

    /// <summary>
    /// How many times the damage a critical hit does.
    /// </summary>
    public virtual float GetCriticalMultiple()
    {
        return 1.5f;
    }

    /// <summary>
    /// Whether the blow comes from the hero (its hits show their own effect).
    /// </summary>
    public bool IsHero()
    {
        return this is Hero;
    }

    protected virtual bool RollHit(float hitRate)
    {
        return Random.value < hitRate;
    }

    /// <summary>
    /// The damage of one strike from the slot, times GetCriticalMultiple on a critical roll.
    /// </summary>
    protected int RollDamage(EquipSlot slot)
    {
        int damage = GetAttackValue(slot);
        curBattleStatus.isCritical = HasBuffState(ActorBuffState.eCriticalCall) || Random.value < curAttr.extAttr.criticalAtkRate;
        if (curBattleStatus.isCritical)
        {
            RemoveBuff(ActorBuffState.eCriticalCall);
            damage = Mathf.CeilToInt(damage * GetCriticalMultiple());
        }
        return damage;
    }

    public virtual Vector3 GetBattleMidPos()
    {
        return transform.localPosition;
    }
    #endregion

    #region attack
    /// <summary>
    /// This actor attacks the target; true when the target died.
    /// </summary>
    public virtual bool Attack(Actor target, bool isDecreaseHp = true)
    {
        if (target == null || state == ActorState.eDied || target.state == ActorState.eDied)
        {
            return false;
        }
        StartCoroutine(PlayAtkAnim(false));
        RunAffixes(combatBeforeAtkAffixList, target);
        target.RunAffixes(target.combatBeforeBeAtkAffixList, this);
        if (isDecreaseHp)
        {
            target.Defense(this, EquipSlot.eMainHand, true);
            if (isDualWield && target.state != ActorState.eDied)
            {
                target.Defense(this, EquipSlot.eHelpHand, true);
            }
        }
        RunAffixes(combatAtkAffixList, target);
        target.OnBeAttacked(true, this);
        if (target.state != ActorState.eDied)
        {
            target.StartCoroutine(target.PlayBeAtkAnim(false));
        }
        return OnKillActor(target, true);
    }

    /// <summary>
    /// Takes that share of the hero's full hp (a strike that needs no roll).
    /// </summary>
    public void AttackHero(float rate)
    {
        Hero.getInstance().DecHp(rate);
    }

    public virtual bool AttackMon(Actor target)
    {
        return Attack(target, true);
    }

    public bool AttackTarget(Actor target, bool isDecreaseHp = true)
    {
        return isDecreaseHp ? AttackMon(target) : Attack(target, false);
    }

    public virtual bool OnKillActor(Actor _defenseActor, bool isBatternEnd = true)
    {
        return _defenseActor.state == ActorState.eDied;
    }

    /// <summary>
    /// Runs the affixes of a list; the combat ones aim at target.
    /// </summary>
    public void RunAffixes(List<AffixSkillBase> list, Actor target)
    {
        foreach (AffixSkillBase affix in list.ToArray())
        {
            if (target != null && !affix.isTargetSelf)
            {
                affix.target = target;
            }
            affix.AutoWork();
        }
    }

    /// <summary>
    /// After a hit: the be-attacked affixes answer the attacker (in combat only; MonsterBase also outside).
    /// </summary>
    protected virtual void OnBeAttacked(bool isCombatAffix, Actor attacker)
    {
        if (isCombatAffix && attacker != null)
        {
            RunAffixes(combatBeAtkAffixList, attacker);
        }
    }

    public virtual IEnumerator PlayAtkAnim(bool isFromRoundEnd = true)
    {
        isAtkRoundEnd = false;
        yield return new WaitForSeconds(0.2f);
        EndAttack();
    }

    public virtual IEnumerator PlayBeAtkAnim(bool isBattleEnd)
    {
        isBeAtkRoundEnd = false;
        yield return new WaitForSeconds(0.2f);
        isBeAtkRoundEnd = true;
    }

    /// <summary>
    /// The attack is over.
    /// </summary>
    public virtual void EndAttack()
    {
        isAtkRoundEnd = true;
    }

    /// <summary>
    /// The round of this actor is over once no attack is left waiting for it.
    /// </summary>
    public virtual void CheckAlert()
    {
        isRoundEnd = attackActorCount <= 0;
    }
    #endregion

    #region defense
    public virtual bool Defense(Actor _attackActor, EquipSlot _slot, bool hideFight = true)
    {
        // The awaited blow has come: one alert less (as Hero.Defense does for its puppet).
        if (attackActorCount > 0)
        {
            attackActorCount--;
        }
        if (_attackActor.attackMode == AttackMode.eMagicAttack)
        {
            return Defense(_attackActor, 0, _attackActor.magicType, _slot, hideFight, true);
        }
        return Defense(_attackActor, 0, _slot, hideFight, true);
    }

    /// <summary>
    /// A physical hit; damage 0 strikes with the attacker's weapon. Armour takes what it can first.
    /// True when this actor died.
    /// </summary>
    public virtual bool Defense(Actor _attackActor, int _damage, EquipSlot slot, bool _hideFight, bool isAffectState)
    {
        if (state == ActorState.eDied)
        {
            return true;
        }
        bool isCritical = false;
        if (_damage <= 0)
        {
            _damage = _attackActor.RollDamage(slot);
            isCritical = _attackActor.curBattleStatus.isCritical;
        }
        BeAttackStatusType type = Avoid(_attackActor, true);
        if (type == BeAttackStatusType.ePhysicalHit)
        {
            _damage = ActorDefenseEvent(AttackMode.ePhysicalAttack, _damage);
            int armor = _attackActor != null && _attackActor.HasBuffState(ActorBuffState.eArmorIgnorByWeapon) ? 0 : Mathf.Min(gearDamage, _damage);
            if (armor > 0)
            {
                AtkExecuteEvent(BeAttackStatusType.eArmor, this, _attackActor, armor, armor, isCritical, MagicType.ePhysics);
            }
            if (_damage > armor)
            {
                AtkExecuteEvent(type, this, _attackActor, _damage - armor, armor, isCritical, MagicType.ePhysics);
            }
        }
        else
        {
            AtkExecuteEvent(type, this, _attackActor, 0, 0f, false, MagicType.ePhysics);
        }
        if (isAffectState)
        {
            OnBeAttacked(false, _attackActor);
        }
        return state == ActorState.eDied;
    }

    /// <summary>
    /// A magic hit: no armour, but resistance may stop it.
    /// </summary>
    public virtual bool Defense(Actor _attackActor, int _damage, MagicType _magicType, EquipSlot slot, bool _hideFight, bool isAffectState)
    {
        // A physical missile is a blow: armour and dodge, not resistance.
        if (_magicType == MagicType.ePhysics)
        {
            return Defense(_attackActor, _damage, slot, _hideFight, isAffectState);
        }
        if (state == ActorState.eDied)
        {
            return true;
        }
        bool isCritical = false;
        if (_damage <= 0)
        {
            _damage = _attackActor.RollDamage(slot);
            isCritical = _attackActor.curBattleStatus.isCritical;
        }
        BeAttackStatusType type = Avoid(_attackActor, false);
        if (type == BeAttackStatusType.eMagicalHit)
        {
            _damage = ActorDefenseEvent(AttackMode.eMagicAttack, _damage);
        }
        AtkExecuteEvent(type, this, _attackActor, type == BeAttackStatusType.eMagicalHit ? _damage : 0, 0f, isCritical, _magicType);
        if (isAffectState)
        {
            OnBeAttacked(false, _attackActor);
        }
        return state == ActorState.eDied;
    }

    /// <summary>
    /// Whether the hit lands. eForceBeHurted makes the next one land whatever else holds.
    /// </summary>
    protected BeAttackStatusType Avoid(Actor attacker, bool isPhysical)
    {
        isBeHited = false;
        realDmgBack = 0;
        BeAttackStatusType hit = isPhysical ? BeAttackStatusType.ePhysicalHit : BeAttackStatusType.eMagicalHit;
        if (HasDebuffState(ActorDebuffState.eForceBeHurted))
        {
            SetDebuffState(ActorDebuffState.eForceBeHurted, false);
            return hit;
        }
        if (HasBuffState(ActorBuffState.eAllImmune) || HasBehaviorState(ActorBehaviorState.eCanNotHurt))
        {
            return BeAttackStatusType.eImmune;
        }
        if (!isPhysical)
        {
            return Random.value < curAttr.extAttr.resistRate ? BeAttackStatusType.eImmune : hit;
        }
        if (attacker != null)
        {
            if (attacker.HasBuffState(ActorBuffState.eHitCall))
            {
                attacker.RemoveBuff(ActorBuffState.eHitCall);
            }
            else if (!attacker.RollHit(attacker.attackProbability - curAttr.extAttr.dodgeRate))
            {
                return BeAttackStatusType.eDodge;
            }
        }
        return Random.value < curAttr.extAttr.blkRate ? BeAttackStatusType.eBlock : hit;
    }

    /// <summary>
    /// The damage this actor takes from a hit of the given kind.
    /// </summary>
    public virtual int ActorDefenseEvent(AttackMode attackType, int currentDmg)
    {
        return currentDmg;
    }

    /// <summary>
    /// Applies the result of a hit: eArmor takes armour, a hit takes hp (heals under eDmg2Hp).
    /// Subclasses add the effects and sounds.
    /// </summary>
    public virtual void AtkExecuteEvent(BeAttackStatusType _type, Actor _defenseActor, Actor _attackActor, int _damage, float armor, bool isCritical, MagicType _magicType)
    {
        beAttackState = _type;
        attackActor = _attackActor;
        if (_type == BeAttackStatusType.eArmor)
        {
            gearDamage = Mathf.Max(0, gearDamage - _damage);
        }
        else if (_type == BeAttackStatusType.ePhysicalHit || _type == BeAttackStatusType.eMagicalHit)
        {
            isBeHited = true;
            realDmgBack = _damage;
            if (HasBuffState(ActorBuffState.eDmg2Hp))
            {
                IncHp(_damage);
            }
            else
            {
                LoseHp(_damage);
            }
        }
    }

    public bool GetPoison(int damage, MagicType type, bool hideFight, bool isAffectState) { return Defense(null, damage, type, EquipSlot.eMainHand, hideFight, isAffectState); }
    public bool BeHurtByMagic(int damage, MagicType type) { return GetPoison(damage, type, false, true); }

    /// <summary>
    /// Damage from no weapon (traps, events, skills): armour takes its part only when asked.
    /// </summary>
    public void SetBeHurted(int damage, bool isArmorDef, bool isShow)
    {
        if (state == ActorState.eDied)
        {
            return;
        }
        if (HasDebuffState(ActorDebuffState.eForceBeHurted))
        {
            SetDebuffState(ActorDebuffState.eForceBeHurted, false);
        }
        else if (HasBuffState(ActorBuffState.eAllImmune))
        {
            return;
        }
        if (isArmorDef)
        {
            int armor = Mathf.Min(gearDamage, damage);
            gearDamage -= armor;
            damage -= armor;
        }
        LoseHp(damage);
        if (isShow)
        {
            ShowDmg(damage.ToString(), Color.red);
        }
    }

    public void HurtMe(int damage, PetBlood from, bool isShow) { SetBeHurted(damage, false, isShow); }
    public void BeHurt(int damage) { SetBeHurted(damage, false, true); }

    public void ShowDmg(string text, Color color)
    {
        infoQueue.Enqueue(new InfoShowObject(transform.localPosition, text, color, false, false));
    }
    #endregion

    #region hp
    public void IncHp(int val)
    {
        if (state != ActorState.eDied && val > 0)
        {
            curAttr.hp = Mathf.Min(curAttr.hp + val, MaxHp);
        }
    }

    /// <summary>
    /// Takes hp away; at 0 the actor dies, under eUndead it keeps 1.
    /// </summary>
    protected void LoseHp(int val)
    {
        if (state == ActorState.eDied || val <= 0)
        {
            return;
        }
        curAttr.hp -= val;
        if (curAttr.hp < 1 && HasBuffState(ActorBuffState.eUndead))
        {
            curAttr.hp = 1;
        }
        curAttr.hp = Mathf.Max(curAttr.hp, 0);
        BeAttack();
    }

    public void GetInjured(int val, int type) { LoseHp(val); }
    public void GetInjured(int val) { LoseHp(val); }

    public void LoseAllHp()
    {
        LoseHp(curAttr.hp);
    }

    /// <summary>
    /// After hp was lost: dies at 0.
    /// </summary>
    public virtual void BeAttack()
    {
        if (curAttr.hp <= 0 && state != ActorState.eDied)
        {
            ChangeState(ActorState.eDied, false);
        }
    }

    /// <summary>
    /// Adds (or with a negative rate takes) that share of the full hp.
    /// </summary>
    public void DoModifyHpRate(float rate, int type = 0)
    {
        int val = Mathf.CeilToInt(MaxHp * Mathf.Abs(rate));
        if (rate >= 0)
        {
            IncHp(val);
        }
        else
        {
            LoseHp(val);
        }
    }

    /// <summary>
    /// Takes that share of the full hp and tells how much went.
    /// </summary>
    public int DecHp(float rate)
    {
        int val = Mathf.Min(curAttr.hp, Mathf.CeilToInt(MaxHp * rate));
        LoseHp(val);
        return val;
    }

    /// <summary>
    /// Takes that share of the current hp.
    /// </summary>
    public void ReduceHp(float rate)
    {
        LoseHp(Mathf.CeilToInt(curAttr.hp * rate));
    }

    /// <summary>
    /// Sets hp to that share of the full hp, bringing a dead actor back.
    /// </summary>
    public void SetBlood(float rate)
    {
        curAttr.hp = Mathf.Max(1, Mathf.CeilToInt(MaxHp * rate));
        state = ActorState.eAlive;
    }

    public void ResetHp()
    {
        curAttr.hp = MaxHp;
    }

    public void FullCloneRecovery()
    {
        ResetHp();
        ResetMp();
        ResetArmor();
    }

    public virtual void Relive()
    {
        if (state == ActorState.eDied && HasBuffState(ActorBuffState.eUndead))
        {
            SetBlood(0f);
        }
    }

    #endregion

    #region mp
    protected void ChangeMp(int val)
    {
        curAttr.magic = Mathf.Clamp(curAttr.magic + val, 0, MaxMp);
    }

    public virtual void IncreaseMP(int _mpVal)
    {
        ChangeMp(_mpVal);
    }

    public virtual void IncreaseMagicVal(int mpVal)
    {
        ChangeMp(mpVal);
    }

    public virtual void DecreaseMP(int _mpVal)
    {
        ChangeMp(-_mpVal);
    }

    public void SetMagic(int val)
    {
        curAttr.magic = Mathf.Clamp(val, 0, MaxMp);
    }

    public void ResetMp() { SetMagic(MaxMp); }
    public void ClearMp() { SetMagic(0); }
    #endregion

    #region armour
    public void SetArmorSunderPoint(int val)
    {
        gearDamage = Mathf.Clamp(gearDamage + val, 0, MaxArmor);
    }

    public void AddArmorSunderPoint(int val) { SetArmorSunderPoint(-val); }
    public void ResetArmor() { gearDamage = MaxArmor; }

    public void AddArmorSunderRate(float rate)
    {
        SetArmorSunderPoint(Mathf.CeilToInt(MaxArmor * rate));
    }

    /// <summary>
    /// Takes that share of the current armour.
    /// </summary>
    public void ReduceArmor(float rate)
    {
        SetArmorSunderPoint(-Mathf.CeilToInt(gearDamage * rate));
    }
    #endregion

    #region states
    public bool HasBuffState(ActorBuffState type)
    {
        return buffList.Contains(type);
    }

    public void SetBuff(ActorBuffState type)
    {
        if (!buffList.Contains(type))
        {
            buffList.Add(type);
        }
    }

    public void RemoveBuff(ActorBuffState type)
    {
        buffList.Remove(type);
    }

    public bool HasDebuffState(ActorDebuffState type)
    {
        return debuffList.Contains(type);
    }

    /// <summary>
    /// Sets or clears a debuff, with its effect object and the held look (OnDebuffHold).
    /// </summary>
    public void SetDebuffState(ActorDebuffState type, bool isHold)
    {
        if (isHold == debuffList.Contains(type))
        {
            return;
        }
        GameObject fx;
        if (isHold)
        {
            debuffList.Add(type);
            Vector3 pos = Vector3.zero;
            string res = GetDebuffFx(type, ref pos);
            if (res.Length > 0)
            {
                fx = Object.Instantiate(Resources.Load(res)) as GameObject;
                fx.transform.parent = transform;
                fx.transform.localPosition = pos;
                fx.transform.localScale = Vector3.one;
                debuffFxMap[type] = fx;
            }
        }
        else
        {
            debuffList.Remove(type);
            if (debuffFxMap.TryGetValue(type, out fx))
            {
                NGUITools.Destroy(fx);
                debuffFxMap.Remove(type);
            }
        }
        OnDebuffHold(isHold, type);
    }

    // Adds the debuff whatever the flag: the frost skill stuns with false.
    public void AddSpecialState(ActorDebuffState type, bool isHold) { SetDebuffState(type, true); }
    public void ChangeDebuff(ActorDebuffState type) { SetDebuffState(type, true); }
    public void RemoveSpecialState(ActorDebuffState type) { SetDebuffState(type, false); }

    /// <summary>
    /// The resource of a debuff's effect object and where it sits; empty: none.
    /// </summary>
    public virtual string GetDebuffFx(ActorDebuffState type, ref Vector3 pos)
    {
        return string.Empty;
    }

    /// <summary>
    /// A petrified or frozen actor holds still: its event affixes wait.
    /// </summary>
    public virtual void OnDebuffHold(bool isHold, ActorDebuffState type)
    {
        if (type == ActorDebuffState.ePetrochemical || type == ActorDebuffState.eFrost)
        {
            GameData.SuspendEvent(this, isHold);
        }
    }

    /// <summary>
    /// Drops every debuff and its effect object.
    /// </summary>
    public virtual void ClearAllDebuffs()
    {
        foreach (ActorDebuffState type in debuffList.ToArray())
        {
            SetDebuffState(type, false);
        }
    }

    public bool HasBehaviorState(ActorBehaviorState type)
    {
        return behaviorList.Contains(type);
    }

    public void AddBehaviorState(ActorBehaviorState type)
    {
        if (!behaviorList.Contains(type))
        {
            behaviorList.Add(type);
        }
    }

    public virtual void ChangeState(ActorState nState, bool isForceUpdate)
    {
        if (state == nState && !isForceUpdate)
        {
            return;
        }
        state = nState;
        if (nState == ActorState.eDied)
        {
            curAttr.hp = 0;
            if (OnHeroDiedEvent())
            {
                GameOver();
            }
        }
    }

    public void SetState(ActorState nState, bool isForceUpdate = false) { ChangeState(nState, isForceUpdate); }
    public void UpdateState(ActorState nState) { ChangeState(nState, false); }

    /// <summary>
    /// Runs the died affixes, which may bring the actor back; true when it stays dead.
    /// </summary>
    public virtual bool OnHeroDiedEvent()
    {
        RunAffixes(diedAffixList, null);
        return state == ActorState.eDied;
    }

    /// <summary>
    /// The end of a dead actor: nothing waits for its turn any more and its debuffs go.
    /// </summary>
    public virtual void GameOver()
    {
        isRoundEnd = true;
        isAtkRoundEnd = true;
        isBeAtkRoundEnd = true;
        EndAttack();
        ClearAllDebuffs();
    }
    #endregion

    #region board and rounds
    /// <summary>
    /// Puts the actor on the board: it gets its turn-over and round work from now on.
    /// </summary>
    public virtual void Appear()
    {
        GameData.AddAutoActor(this);
    }

    /// <summary>
    /// Grows the actor into view; isRegister also puts it on the board.
    /// </summary>
    public IEnumerator Appear(bool isRegister)
    {
        for (float t = 0f; t < 0.2f; t += Time.deltaTime)
        {
            transform.localScale = Vector3.one * (t / 0.2f);
            yield return 0;
        }
        transform.localScale = Vector3.one;
        if (isRegister)
        {
            Appear();
        }
    }

    /// <summary>
    /// Shows or hides the actor.
    /// </summary>
    public void SetHidden(bool isHide)
    {
        gameObject.SetActive(!isHide);
    }

    /// <summary>
    /// Takes the actor off the board.
    /// </summary>
    public virtual void Disappear()
    {
        GameData.RemoveAutoActor(this);
    }

    public virtual void StartMonAI()
    {
        isAppeared = true;
    }

    /// <summary>
    /// Each round of a living actor that can act; the round affixes run at its end.
    /// The hero's work runs once per action instead (GameData.ApplyAction).
    /// </summary>
    public virtual bool EveryRound()
    {
        if (state == ActorState.eDied || HasDebuffState(ActorDebuffState.ePetrochemical))
        {
            return false;
        }
        if (!isExistForever)
        {
            AutoWork();
        }
        StartCoroutine(RunRoundEndAffixes());
        return true;
    }

    public virtual IEnumerator RunRoundEndAffixes()
    {
        yield return 0;
        RunAffixes(roundAffixList, null);
    }

    /// <summary>
    /// A grid was turned over (first pass over the auto actors).
    /// </summary>
    public void OnGridTurnOver()
    {
        RunAffixes(gridTurnOverAffixList, null);
    }

    /// <summary>
    /// The round after a grid was turned over (second pass).
    /// </summary>
    public void OnGridRound()
    {
        RunAffixes(gridRoundAffixList, null);
        EveryRound();
    }

    /// <summary>
    /// One round of every skill and affix on the autowork list; an entry may leave the list meanwhile.
    /// </summary>
    public void AutoWork()
    {
        for (int i = autoworkList.Count - 1; i >= 0; i--)
        {
            if (i < autoworkList.Count)
            {
                autoworkList[i].AutoWork();
            }
        }
    }

    /// <summary>
    /// Leaves the level: no more round work.
    /// </summary>
    public void OnSleep()
    {
        StopAllCoroutines();
        GameData.RemoveAutoActor(this);
    }
    #endregion

    #region affix lists
    protected static void Stop(object work)
    {
        AffixSkillBase affix = work as AffixSkillBase;
        SkillBase skill = work as SkillBase;
        if (affix != null)
        {
            affix.RemoveTarget();
        }
        else if (skill != null)
        {
            skill.CancelSkill();
        }
    }

    /// <summary>
    /// Takes off what goes at a level change (isClearByLevel).
    /// </summary>
    public void ClearAffixSkillList(IList list)
    {
        for (int i = list.Count - 1; i >= 0; i--)
        {
            AffixSkillBase affix = i < list.Count ? list[i] as AffixSkillBase : null;
            if (affix != null && affix.isClearByLevel)
            {
                affix.RemoveTarget();
            }
        }
    }

    /// <summary>
    /// Starts again what restarts with each level (isResetByLevel).
    /// </summary>
    public void ResetAffixSkillList(IList list)
    {
        foreach (object work in new ArrayList(list))
        {
            AffixSkillBase affix = work as AffixSkillBase;
            if (affix != null && affix.isResetByLevel)
            {
                affix.ResetTarget();
            }
        }
    }

    /// <summary>
    /// Takes off everything in the list.
    /// </summary>
    public void EraseAffixSkillList(IList list)
    {
        foreach (object work in new ArrayList(list))
        {
            Stop(work);
        }
    }

    public virtual void EraseAllAffixEnt()
    {
        EraseAffixSkillList(attrAffixList);
        EraseAffixSkillList(roundAffixList);
        EraseAffixSkillList(gridRoundAffixList);
        EraseAffixSkillList(gridTurnOverAffixList);
        EraseAffixSkillList(combatBeforeAtkAffixList);
        EraseAffixSkillList(combatAtkAffixList);
        EraseAffixSkillList(combatBeforeBeAtkAffixList);
        EraseAffixSkillList(combatBeAtkAffixList);
        EraseAffixSkillList(diedAffixList);
        EraseAffixSkillList(equipReplaceAffixList);
    }

    /// <summary>
    /// Ends every skill on the actor.
    /// </summary>
    public virtual void StopAllSkills()
    {
        foreach (AutoWorkBase work in autoworkList.ToArray())
        {
            if (work is SkillBase)
            {
                Stop(work);
            }
        }
        skillList.Clear();
    }
    #endregion
}
