/*
 * Runs one monster on the grid board: its stat labels and sprites, its hit and experience rules,
 * its death and loot, and the turn order of a monster attack round. Start reads skillList and
 * affixList, builds a skill or affix object for each entry through the factories, and sets isInit
 * as its last step; the armour coroutines wait for that flag before they apply. Each frame, Update
 * copies hp and armour into the labels, and it runs OnDied once state turns eDied. The static
 * remoteAttackerList, pendingAttackCount and isAllAttacksDone are shared by all monsters.
 * QueueMonsterAttacks sets the count for a round, and each attack that resolves calls CheckAlert
 * until the count drains and the round goes back to the hero.
 */
using UnityEngine;

using System.Reflection;
using System.Collections;
using System.Collections.Generic;

public class MonsterBase : Actor
{
	#region global var define

	/// <summary>
	/// Start sets this only the first time a normal monster is seen outside the tutorial while the
	/// hero is alive; when it is true, Start calls OnRightClick.
	/// </summary>
	public bool isShowInfo	= false;
	public bool isClearGridOnDie 			= false;

	public MonsterType monsterType;

	/// <summary>
	/// Backing value for avatarSpriteName; when it is null or empty, the getter falls back to the
	/// default sprite.
	/// </summary>
	public string avatarName = string.Empty;

	public MonsterSizeType sizeType = MonsterSizeType.eSmall;
	public MonsterLevelType monsterLvlType = MonsterLevelType.eNormal;

	public MonsterRemotePhysicAttackDisplayType remoteAttackDisplayType = MonsterRemotePhysicAttackDisplayType.eNone;

	/// <summary>
	/// Passed to TreasureManager.FillBox as the loot table id when this monster drops a box.
	/// </summary>
	public int tcId					= 0;
	/// <summary>
	/// When it is non-null, Start passes it to AudioManager.PlaySound once.
	/// </summary>
	public string wave				= null;
	public int minFloor				= 1;
	public int maxFloor				= 1;
	/// <summary>
	/// Base experience that CalcGiveExp scales by the level gap.
	/// </summary>
	public int giveExp				= 0;
	public float giveExpMulti		= 1f;
	public int tokenCoins			= 0;
	/// <summary>
	/// When set, Update does not run OnDied; it revives the monster with 1 hp and petrifies it
	/// instead.
	/// </summary>
	public bool isBossSubMonster	= false;
	public bool isShareHp			= false;
	/// <summary>
	/// When set, DropKey spawns a key on death, and OnDied then skips the treasure box.
	/// </summary>
	public bool isHasKey			= false;

	/// <summary>
	/// Update parses this text as an int every frame, so it must always hold plain integer text.
	/// </summary>
	public UILabel hpComponent		= null;
	public UILabel dmgComponent 	= null;
	public UILabel armorComponent	= null;

	public UISprite avatarComponent	= null;
	public UISprite attackTypeComponent	= null;
	public UISprite hpSprite		= null;
	public UISprite bgComponent		= null;
	public UISprite armorBgComponent = null;
	/// <summary>
	/// Marker instance owned by this monster; ShowBuffMarker replaces it and ClearAllDebuffs
	/// destroys it.
	/// </summary>
	private GameObject bufferObject = null;
	private GameObject domainObject	= null;
	/// <summary>
	/// Result of the latest RollHit call.
	/// </summary>
	protected bool lastHitLanded;

	/// <summary>
	/// Played together by PlayAtkAnim, where the longest duration sets the wait; EndAttack disables
	/// them all.
	/// </summary>
	public List<UITweener> attackTweenList 		= new List<UITweener>();
	public List<UITweener> beAttackTweenList 		= new List<UITweener>();
	public List<UITweener> dodgeTweenList 			= new List<UITweener>();

	public ArrayList passiveSkillList 				= new ArrayList();
	/// <summary>
	/// Holds MonsterAffixAttribute entries; Start and the text helpers cast each entry and skip
	/// null entries.
	/// </summary>
	public ArrayList affixList 				= new ArrayList();

	/// <summary>
	/// Rolled once in Start; it picks the background sprite, adds the mana-restore fly effect on
	/// death, and adds a tooltip entry.
	/// </summary>
	public bool isMagical					 			= false;
	/// <summary>
	/// OnDied sends a soul effect only while this is true and the monster was not summoned.
	/// </summary>
	protected bool isGiveSoul						 		= true;
	/// <summary>
	/// Either 1 or 2; RollHit sets it to 2 after a miss and back to 1 after a hit under the
	/// conditions given there.
	/// </summary>
	protected float hitRateMulti 								= 1f;

	/// <summary>
	/// Shared by all monsters; QueueMonsterAttacks counts its members, and OnDied and
	/// EraseAllAffixEnt remove a monster from it.
	/// </summary>
	public static List<MonsterBase> remoteAttackerList 	= new List<MonsterBase>();
	/// <summary>
	/// Number of attacks in the current round that have not yet resolved; each CheckAlert call
	/// lowers it.
	/// </summary>
	public static int pendingAttackCount 				= 0;
	/// <summary>
	/// True between rounds; QueueMonsterAttacks clears it, and CheckAlert sets it again once
	/// pendingAttackCount reaches zero or less.
	/// </summary>
	public static bool isAllAttacksDone 				= true;
	
	#endregion
	
	#region global function define

	/// <summary>
	/// The getter never returns null or empty; the setter writes avatarName directly, so setting an
	/// empty value reads back as the default sprite name.
	/// </summary>
	public string avatarSpriteName {
		get {
			string result;
			if (string.IsNullOrEmpty(this.avatarName)) {
				result = "default_monster";
			} else {
				result = this.avatarName;
			}
			return result;
		}
		set {
			this.avatarName = value;
		}
	}
	/// <summary>
	/// The two numbers are appended with no separator, so (1, 23) gives "monster_123".
	/// </summary>
	public static string MakeMonsterName(int first, int second) {
		return "monster_" + first.ToString() + second.ToString();
	}

	public void SetMonsterType(MonsterType type) {
		this.monsterType = type;
	}

	/// <summary>
	/// Caches the attack count in lastAtkNum, so later code can read it without recomputing.
	/// </summary>
	public override int CalcAtkNum()
	{
		this.lastAtkNum = base.CalcAtkNum();
		
		return this.lastAtkNum;
	}
	
	public override void ChangeState(ActorState nState, bool isForceUpdate)
	{
		base.ChangeState(nState, isForceUpdate);
	}

	/// <summary>
	/// Only ever turns the flag on; Start calls it once before picking the background sprite, which
	/// depends on the flag.
	/// </summary>
	protected void RollMagical() {
		if (CommonUtils.RollChance(GameMacro.magicalMonsterProb))
		{
			this.isMagical = true;
		}
	}

	protected override void Awake() {
		base.Awake();
	}
	
	/// <summary>
	/// isUpdateChild is always passed to the base as false, whatever the caller gives. After the
	/// base recomputes, the rates are clamped and the damage label is redrawn, so dmgComponent must
	/// be assigned.
	/// </summary>
	public override void RefreshEquipBonus(bool isEquip, bool isUpdateParent, bool isUpdateChild = false)
	{
		base.RefreshEquipBonus(isEquip, isUpdateParent, false);

		// ClampAttrRates returns its argument typed as BaseAttribute, so the cast turns it back
		// into ActorAttribute.
		this.curAttr = (ActorAttribute)this.ClampAttrRates(this.curAttr);
		this.dmgComponent.text = this.GetShownDamage().ToString();
	}

	/// <summary>
	/// Any attackMode other than eMagicAttack counts as physical, and any rangeMode other than
	/// eClose counts as remote; for example, a physical eRemote monster gets
	/// "attackTypePhysicRemote".
	/// </summary>
	private string GetAttackTypeSpriteName() {
		string result = null;
		if (this.attackMode == AttackMode.eMagicAttack) {
			if (this.rangeMode == AttackRange.eClose) {
				result = "attackTypeMagicClose";
			} else {
				result = "attackTypeMagicRemote";
			}
		} else {
			if (this.rangeMode == AttackRange.eClose) {
				result = "attackTypePhysicClose";
			} else {
				result = "attackTypePhysicRemote";
			}
		}
		return result;
	}

	/// <summary>
	/// Redraws the level, range and number widgets, after a promotion.
	/// </summary>
	public void RefreshAppearance() {
		this.avatarComponent.spriteName = this.avatarSpriteName;
		this.bgComponent.spriteName = GetBgSpriteName(this.monsterLvlType, this.isMagical);
		this.attackTypeComponent.spriteName = this.GetAttackTypeSpriteName();
		// Shows current hp here, while Start first shows full hp; Update keeps the label in step
		// with current hp after that.
		this.hpComponent.text = this.curAttr.hp.ToString();
		this.dmgComponent.text = this.GetShownDamage().ToString();
	}

	protected override void Start()
	{
		base.Start();

		// Must run before the background sprite is set below, because GetBgSpriteName reads
		// isMagical.
		this.RollMagical();

		this.hpComponent.text	 	= this.fullAttr.hp.ToString();
		this.armorComponent.text 	= this.gearDamage.ToString();

		this.avatarComponent.spriteName = this.avatarSpriteName;
		
		this.bgComponent.spriteName		= GetBgSpriteName(this.monsterLvlType, this.isMagical);
		this.attackTypeComponent.spriteName = this.GetAttackTypeSpriteName();

		// All four conditions must hold: a normal monster, a living hero, a scene other than the
		// tutorial, and an id not yet recorded as seen. The id is marked at once, so the info
		// panel opens only on the first sighting.
		if (this.monsterLvlType == MonsterLevelType.eNormal && Hero.getInstance().state != ActorState.eDied && GameData.curSceneType != SceneType.eTutorial && !MonsterDatabase.IsMonsterSeen(this.id))
		{
			MonsterDatabase.SetMonsterSeen(this.id);
			
			this.isShowInfo = true;
		}
		
		// When the hero is dead, setup stops here: no skills, affixes, equip bonus, sound or
		// Appear, and isInit stays false, which the armour coroutines keep polling.
		if (Hero.getInstance().state == ActorState.eDied)
		{
			return;
		}
		
		if (this.isShowInfo) 
		{
			this.OnRightClick();
		}

		// Each non-null skill attribute becomes a skill object through the factory; a null result
		// is skipped. The object is kept only through SetOwner, not in a list here.
		for (int i = 0; i < this.skillList.Count; i++)
		{
			MonsterActiveSkillAttribute skillAttr = (MonsterActiveSkillAttribute)this.skillList[i];
			if (skillAttr != null)
			{
				MonsterSkillBase skill = MonsterSkillFactory.GenerateByType(skillAttr.skillType);
				if (skill != null)
				{
					skill.SetSkillAttr(skillAttr);
					skill.SetOwner(this);
				}
			}
		}

		// Affixes flagged isTargetSelf get this monster as their target at once; the others are
		// left without a target here.
		for (int i = 0; i < this.affixList.Count; i++)
		{
			MonsterAffixAttribute affixAttr = (MonsterAffixAttribute)this.affixList[i];
			if (affixAttr != null)
			{
				AffixSkillBase affix = MonsterAffixFactory.GenerateByType(affixAttr.type);
				if (affix != null)
				{
					affix.SetAffixAttr(affixAttr);
					affix.SetOwner(this);
					if (affix.isTargetSelf)
					{
						affix.SetTarget(this);
					}
				}
			}
		}

		
		// Recomputes attributes after the skills and affixes are attached; the override also
		// clamps the rates and refreshes the damage label.
		this.RefreshEquipBonus(true, false);
		
		// Caps current hp at 999; for example, a rolled 1200 shows as 999.
		CommonUtils.ClampMax(ref this.curAttr.hp, 999);
		this.dmgComponent.text = this.GetShownDamage().ToString();
		
		if (this.wave != null)
		{
			Singleton2Mono<AudioManager>.GetInstance().PlaySound(this.wave);
		}
	
		// bgComponent may have no NGUI panel yet when Start runs, so the rebuild waits in a
		// coroutine.
		this.StartCoroutine(this.RebuildPanelWhenReady());

		this.Appear();

		// Set last, so the deferred AddArmor coroutines apply only after the attributes above are
		// final.
		this.isInit = true;
	}

	/// <summary>
	/// Clamps the extra-attribute rates on a monster. Dodge is first capped at 0.5, then each rate
	/// gets the same ClampMin call with 0.
	/// </summary>
	public BaseAttribute ClampAttrRates(BaseAttribute attr)
	{
		CommonUtils.ClampMax(ref attr.extAttr.dodgeRate, 0.5f);

		// Any negative rate is raised to 0 and positive rates are kept; for example, an hpRate of
		// -0.3 becomes 0, and a dodgeRate of 0.8 ends at 0.5.
		CommonUtils.ClampMin(ref attr.extAttr.hpRate, 		0f);
		CommonUtils.ClampMin(ref attr.extAttr.strengthRate, 	0f);
		CommonUtils.ClampMin(ref attr.extAttr.mpRate, 		0f);
		CommonUtils.ClampMin(ref attr.extAttr.dexRate, 		0f);
		CommonUtils.ClampMin(ref attr.extAttr.staminaRate, 	0f); 
		CommonUtils.ClampMin(ref attr.extAttr.intelligenceRate,0f);
		CommonUtils.ClampMin(ref attr.extAttr.dodgeRate, 	0f);
		CommonUtils.ClampMin(ref attr.extAttr.blkRate, 		0f);
		CommonUtils.ClampMin(ref attr.extAttr.criticalAtkRate, 0f);
		CommonUtils.ClampMin(ref attr.extAttr.atkRate, 		0f);
		CommonUtils.ClampMin(ref attr.extAttr.armorRate, 	0f);
		CommonUtils.ClampMin(ref attr.extAttr.mgRate, 		0f);

		return attr;
	}

	/// <summary>
	/// Yields one frame at a time until the background sprite has a panel, then rebuilds that
	/// panel's draw calls once.
	/// </summary>
	private IEnumerator RebuildPanelWhenReady()
	{
		while(this.bgComponent.panel == null)
		{
			yield return 1;
		}

		this.bgComponent.panel.RebuildAllDrawCalls();
	}

	/// <summary>
	/// Drops a treasure box at this monster's cell, with better loot for elites and bosses. If the
	/// roll gives no equipment, coins or tokens, the box is destroyed and the cell goes back into
	/// GameData.usableGridList.
	/// </summary>
	public void DropTreasureBox()
	{
		// The box stays inactive until it is filled, so it appears only if the roll gives it
		// contents.
		GameObject obj			= Resources.Load(GameData.GetBattlePath("treasure_box_in_main_game")) as GameObject;
		GameObject treasureBox	= GameObject.Instantiate(obj) as GameObject;
		// The name joins the cell's x and y with no separator, like the key name in DropKey.
		treasureBox.name = "treasure_box_" + this.matrixPos.x.ToString() + this.matrixPos.y.ToString();
		
		treasureBox.transform.parent		 = GameData.GetCurrentTarget("battleLayer2").transform;
		treasureBox.transform.localPosition	 = this.transform.localPosition;
		treasureBox.transform.localScale	 = Vector3.one;
		treasureBox.SetActive(false);

		UISprite entryAnim					 = treasureBox.GetComponent<UISprite>(); 
		if (entryAnim != null)
		{
			entryAnim.depth					 = 1;
		}

		TreasureBoxMainGame tb = treasureBox.GetComponent<TreasureBoxMainGame>();

		// Elites and bosses mark the box as advanced before FillBox runs, so the fill sees the
		// flag.
		if (this.monsterLvlType == MonsterLevelType.eElite || this.monsterLvlType == MonsterLevelType.eBoss)
		{
			tb.attr.isAdvanceBox = true;
		}
		
		if (tb != null)
		{
			tb.matrixPos = this.matrixPos;
			tb.FitPosition();
			
			// Fills the box's attr in place from this monster and its tcId; the check below reads
			// that attr.
			TreasureManager.FillBox(this, this.tcId, tb.attr, null);
		}

		if (tb.attr.equipList.Count != 0 || tb.attr.coinNum != 0 || tb.attr.tokenCoins != 0)
		{
			treasureBox.SetActive(true);

			tb.UpdateTrapGround();
		}
		else
		{
			// An empty box does not hold the cell, so the cell is returned to the usable grid
			// before the box is destroyed.
			GameData.usableGridList.Add(this.matrixPos);

			NGUITools.Destroy(treasureBox);
		}
	}

	/// <summary>
	/// Builds the same box as DropTreasureBox at a given cell and position, but loads only coins.
	/// With the default coinNum of 0 the box has no contents, so it is destroyed and the cell is
	/// returned.
	/// </summary>
	public static void DropCoinBox(Vector2 matrixPos, Vector3 localPos, int coinNum = 0)
	{
		GameObject obj			= Resources.Load(GameData.GetBattlePath("treasure_box_in_main_game")) as GameObject;
		GameObject treasureBox	= GameObject.Instantiate(obj) as GameObject;
		treasureBox.name = "treasure_box_" + matrixPos.x.ToString() + matrixPos.y.ToString();
		
		treasureBox.transform.parent		 = GameData.GetCurrentTarget("battleLayer2").transform;
		treasureBox.transform.localPosition	 = localPos;
		treasureBox.transform.localScale	 = Vector3.one;
		treasureBox.SetActive(false);
		
		UISprite entryAnim					 = treasureBox.GetComponent<UISprite>(); 
		if (entryAnim != null)
		{
			entryAnim.depth					 = 1;
		}
		
		TreasureBoxMainGame tb = treasureBox.GetComponent<TreasureBoxMainGame>();
		
		if (tb != null)
		{
			tb.matrixPos = matrixPos;
			tb.FitPosition();

			tb.attr.coinNum = coinNum;
		}
		
		if (tb.attr.equipList.Count != 0 || tb.attr.coinNum != 0 || tb.attr.tokenCoins != 0)
		{
			treasureBox.SetActive(true);
			
			tb.UpdateTrapGround();
		}
		else
		{
			GameData.usableGridList.Add(matrixPos);
			
			NGUITools.Destroy(treasureBox);
		}
	}

	/// <summary>
	/// Returns whether a key was spawned; OnDied uses the result to skip the treasure box for key
	/// holders.
	/// </summary>
	protected bool DropKey()
	{
		if (this.isHasKey)
		{
			GameObject obj			 = Resources.Load(GameData.GetBattlePath("key")) as GameObject;
			GameObject key			 = GameObject.Instantiate(obj) as GameObject;
			key.name				 = "key_" + this.matrixPos.x + this.matrixPos.y;

			key.transform.parent		 = GameData.GetCurrentTarget("battleLayer2").transform;
			key.transform.localPosition	 = this.transform.localPosition;
			key.transform.localScale	 = Vector3.one;

			return true;
		}

		return false;
	}

	/// <summary>
	/// Death handling. The order matters: drops and counters come first, then the monster leaves
	/// GameData.visiableMonsterList, round flags are set, buff objects are destroyed, the attack countdown is
	/// advanced, and only then is the object deactivated.
	/// </summary>
	protected virtual void OnDied()
	{
		SkillFxManager.ShowMonsterDeadFx(this);

		bool isHasKey = this.DropKey();

		if (GameData.isArenaFight == false)
		{
			// Each test must pass before the next is checked, so
			// RuneStoneManager.TryCreateByMonster runs only when every other condition holds. When
			// it returns true, the box is not dropped.
			if (this.isSummoned == false && GameData.isBossFloor == false && isHasKey == false && GameData.curSceneType != SceneType.eTutorial && !RuneStoneManager.TryCreateByMonster(this))
			{
				this.DropTreasureBox();
			}
			
			// The main scene counts kills per level, and every other scene counts them in
			// SubSceneManager.
			if (GameData.curSceneType == SceneType.eMain)
			{
				GameData.levelKillCounts++;
			}
			else 
			{	
				SubSceneManager.deadMonsterCount++;
			}
		}
		else 
		{
			// This branch only takes the monster out of GameData.arenaMonsterList. It skips the drops and the
			// kill counters above.
			GameData.arenaMonsterList.Remove(this);
		}

		// 怪物死亡效果
		if ( this.monsterLvlType != MonsterLevelType.eSubMonster )
		{
			// 普通死亡效果
			ElementsFactory.CreateHeadStone(this);
	
			GameData.UpdateGridStateAtPosition(this.matrixPos, true);
	
			if ( this.isGiveSoul == true && this.isSummoned == false )
			{
				// Type 1 is for normal monsters and type 2 for elites and bosses; sub-monsters
				// never reach this point.
				int type = 1;
				if (this.monsterLvlType == MonsterLevelType.eElite || this.monsterLvlType == MonsterLevelType.eBoss)
				{
					type = 2;
				}
	
				MonsterBase.FlySoul(this, this.transform, type);
			}
		}
		
		Hero hero = Hero.getInstance();
		if (hero != null && hero.state != ActorState.eDied && this.isSummoned == false)
		{
			// Normal and elite monsters give experience. Boss and sub-monster kills give no
			// experience; when isMagical is false they have a 30% chance of dropping a blood potion
			// instead.
			if ( this.monsterLvlType != MonsterLevelType.eSubMonster && this.monsterLvlType != MonsterLevelType.eBoss )
			{
				hero.AddExp( this.CalcGiveExp(hero.level) );

				if (this.isMagical)
				{
					MonsterBase.FlyRestoreMp(this, this.transform);
				}
			}
			else 
			{
				if (this.isMagical)
				{
					MonsterBase.FlyRestoreMp(this, this.transform);
				}
				else if (CommonUtils.RollChance(0.3f)) // 概率家血蓝药
				{
					InteractivePool.GenerateBlood(this.matrixPos, true);
				}
			}
		}

		// 记录怪物死亡
		GameData.visiableMonsterList.Remove(this);

		// These counters go up on every death, summoned monsters and arena fights included.
		GameData.totalKillCounts++;


		HeroLifeRestoreSkill.killCount++;
		HeroLifeRestoreByRateSkill.killCount++;

		if(this.rangeMode == AttackRange.eRemote)
		{
			// 远程怪物死亡
			remoteAttackerList.Remove(this);
		}

		// Scores for elites and normal monsters double in eSubCommon scenes; boss scores are never
		// multiplied.
		int multi = 1;
		if(GameData.curSceneType == SceneType.eSubCommon)
		{
			multi = 2;
		}

		switch (this.monsterLvlType)
		{
		case MonsterLevelType.eBoss:
			DataStatistics.data.killBossMonsterCounts++;
			DataStatistics.data.killBossMonsterScores += GetKillScore();
			break;

		case MonsterLevelType.eElite:
			DataStatistics.data.killEliteMonsterCounts++;
			// For example, a kill score of 30 in an eSubCommon scene adds 2 * 30 * 2 = 120.
			DataStatistics.data.killEliteMonsterScores += 2 * GetKillScore() * multi;
			// The else-if means that at most one of these two achievements can unlock per kill.
			if(EtchAffix.overlapCount >= 40)
				Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH32);
			else if(WeakenAffix.overlapCount >= 15)
				Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH38);
			if(this.rangeMode == AttackRange.eRemote)
				Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH47);
			if(this.HasBuffState(ActorBuffState.eEliteHp2Atk))
				Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH64);
			if(this.HasBuffState(ActorBuffState.eEliteGridLock))
				Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH65);
			break;

		case MonsterLevelType.eNormal:
		case MonsterLevelType.eSubMonster:
			DataStatistics.data.killNormalMonsterCounts++;
			DataStatistics.data.killNormalMonsterScores += GetKillScore() * multi;
			break;
		}

		if(this.rangeMode == AttackRange.eRemote)
		{
			DataStatistics.data.killRemoteMonsterCounts++;
		}

		RandomTask.SendMonsterBeDied(this);

		// Setting all three flags ends the loops in ScaleTo, Shake and PlayAtkAnim, which check
		// isRoundEnd.
		isRoundEnd = true;
		Debug.Log("check isRoundEnd => true, Died");
		isAtkRoundEnd = true;
		isBeAtkRoundEnd = true;

		// Hero.isActionsAllOk is set again once the last monster on the board is gone.
		// Attack clears it whenever a living monster that can be hurt attacks.
		if (GameData.visiableMonsterList.Count == 0)
		{
			Hero.isActionsAllOk = true;
		}
		
		// Destroys the buff and domain markers along with the debuffs.
		this.ClearAllDebuffs();
		
		// Treats this death as one resolved attack, so a pending round can still drain its count
		// and end.
		this.CheckAlert();
		
		// Deactivation stops Update, so OnDied is not run again for the same death while the
		// object stays inactive.
		this.gameObject.SetActive(false);
		
		// Runs while state is eDied, so the override's remote-to-close change does not apply.
		this.EraseAllAffixEnt();
	
		GameData.ApplyAction();
	}

	protected void bel() {
	}

	protected override void Update() {
		base.Update();

		// A boss sub-monster cannot die here. It is brought back with 1 hp and petrified, and
		// GameData.ResetEventsWorkState is called instead of running the death logic.
		if (this.state == ActorState.eDied)
		{
			if (this.isBossSubMonster == false)
			{
				// OnDied deactivates the object, which ends these per-frame calls.
				this.OnDied();
			}
			else 
			{
				this.state = ActorState.eAlive;
				this.curAttr.hp = 1;
				this.SetDebuffState(ActorDebuffState.ePetrochemical, true);
				
				GameData.ResetEventsWorkState();
			}
		}
		else 
		{
			if (this.hpComponent)
			{
				// Parsing and comparing first means the label text is only reassigned when hp has
				// actually changed.
				int hp = int.Parse(this.hpComponent.text);
				if (hp != this.curAttr.hp)
				{
					this.hpComponent.text = this.curAttr.hp.ToString();
				}
			}

			// 护甲
			if (this.armorComponent)
			{
				int armor = int.Parse(this.armorComponent.text);
				if (armor != this.gearDamage)
				{
					this.armorComponent.text = this.gearDamage.ToString();
				}

				// Once armour reaches zero or below, the armour number and its background are
				// hidden.
				if (this.gearDamage <= 0)
				{
					this.armorComponent.gameObject.SetActive(false);
					this.armorBgComponent.gameObject.SetActive(false);
				}
			}
			
			this.RefreshLabelColors();
		}
	}

	/// <summary>
	/// For each label, a debuff wins over a buff: red when debuffed, green when only buffed, white
	/// otherwise.
	/// </summary>
	protected void RefreshLabelColors() {
		// 攻击
		if (this.HasDebuffState(ActorDebuffState.eAtkDown))
		{
			this.dmgComponent.color = Color.red;
		}
		else if (this.HasBuffState(ActorBuffState.eAtkUp))
		{
			this.dmgComponent.color = Color.green;
		}
		else 
		{
			this.dmgComponent.color = Color.white;
		}

		// 甲
		if (this.HasDebuffState(ActorDebuffState.eArmorSunder))
		{
			this.armorComponent.color = Color.red;
		}
		else if (this.HasBuffState(ActorBuffState.eDefUp))
		{
			this.armorComponent.color = Color.green;
		}
		else 
		{
			this.armorComponent.color = Color.white;
		}

		// 血
		if (this.HasDebuffState(ActorDebuffState.eHpDown))
		{
			this.hpComponent.color = Color.red;
		}
		else if (this.HasBuffState(ActorBuffState.eHpUp))
		{
			this.hpComponent.color = Color.green;
		}
		else 
		{
			this.hpComponent.color = Color.white;
		}
	}
	
	/// <summary>
	/// For example, level 3 with curLvlPoint 5 and a sceneMode whose value is 2 gives 3 * 5 * 2 =
	/// 30.
	/// </summary>
	public virtual int GetKillScore()
	{
		return this.level * GameData.curLvlPoint * (int)GameData.sceneMode;
	}
	
	public override bool Attack(Actor target, bool isDecreaseHp = true)
	{
		if (this.state == ActorState.eAlive && this.HasBehaviorState(ActorBehaviorState.eCanNotHurt) == false) // 如果可以受伤
		{
			// Blocks the hero's next action until this round settles.
			Hero.isActionsAllOk = false;
		}
		
		bool isTargetDied = base.Attack(target, isDecreaseHp);
		
		// Only attacks that take hp call CheckAlert, so an attack with isDecreaseHp false does not
		// lower pendingAttackCount.
		if (isDecreaseHp)
		{
			this.CheckAlert();
		}

		return isTargetDied;
	}

	/// <summary>
	/// The base always gets this monster as the target, whatever target was passed in.
	/// </summary>
	public override void AtkExecuteEvent(BeAttackStatusType statusType, Actor target, Actor attacker, int loseHp, float loseArmor, bool isCritical, MagicType skillType)
	{
		base.AtkExecuteEvent(statusType, this, attacker, loseHp, loseArmor, isCritical, skillType);

		switch (statusType)
		{
		case BeAttackStatusType.ePhysicalHit:
			DebugInfo.SetLoseInfo("Monster Lose:" + loseHp + ", MG :" + loseArmor);
			// Hits from the hero use the critical-hit effect; the sound plays only when the hit is
			// critical, in both branches.
			if (attacker != null && attacker.IsHero())
			{
				SkillFxManager.ShowCriticalHitFx(this);

				if (isCritical)
				{
					Singleton2Mono<AudioManager>.GetInstance().PlayPhysicalCriticalMonster();
				}
			}
			else 
			{
				SkillFxManager.ShowHitFx(this);

				if (isCritical)
				{
					Singleton2Mono<AudioManager>.GetInstance().PlayPhysicalAttackMonster();
				}
			}
			break;

		case BeAttackStatusType.eMagicalHit:
			DebugInfo.SetLoseInfo("Monster Lose:" + loseHp + ", Magic Attack");
			// Both branches show the same magic effect and differ only in which critical sound
			// plays.
			if (attacker != null && attacker.IsHero())
			{
				SkillFxManager.ShowMagicHitFx(this, skillType);

				if (isCritical)
				{
					Singleton2Mono<AudioManager>.GetInstance().PlayMagicCriticalMonster();
				}
			}
			else 
			{
				SkillFxManager.ShowMagicHitFx(this, skillType);

				if (isCritical)
				{
					Singleton2Mono<AudioManager>.GetInstance().PlayMagicAttackMonster();
				}
			}
			break;

		case BeAttackStatusType.eDodge:
			DebugInfo.SetLoseInfo("Monster Dodge");
			SkillFxManager.ActiveDodgeCtrl(false, this.transform.localPosition);
			Singleton2Mono<AudioManager>.GetInstance().PlayAttackMonsterMiss();
			break;

		case BeAttackStatusType.eBlock:
			DebugInfo.SetLoseInfo("Monster Block");
			Singleton2Mono<AudioManager>.GetInstance().PlayAttackBlock();
			SkillFxManager.ActiveBlockCtrl(false, this.transform.localPosition);
			break;

		case BeAttackStatusType.eImmune:
			Debug.Log(this.actorName + " Immuned");
			SkillFxManager.ShowImmunityFx(this.transform.localPosition);
			Singleton2Mono<AudioManager>.GetInstance().PlayAttackMonsterMiss();
			break;

		case BeAttackStatusType.eArmor:
			// Converts the armour label's position into battleLayer2 space, so the floating number
			// appears over the armour icon.
			Vector3 globalPos = GameData.GetCurrentTarget("battleLayer2").transform.InverseTransformPoint(this.transform.TransformPoint(this.armorComponent.transform.localPosition));
			bool isHeroCritical = false;
			if(attacker != null)
			{
				isHeroCritical = attacker.curBattleStatus.isCritical;
			}
			infoQueue.Enqueue(new InfoShowObject(globalPos, loseHp.ToString(), Color.white, false, isHeroCritical));

			Singleton2Mono<AudioManager>.GetInstance().PlayAttackShield();
			break;
		}
	}
	
	/// <summary>
	/// Recomputes damage, then caps it at 999. SetEquipSlotAndHandleSpecialCase already raises it to at
	/// least 1.
	/// </summary>
	public int GetShownDamage()
	{
		this.SetEquipSlotAndHandleSpecialCase(EquipSlot.eUnknow, false);
		CommonUtils.ClampMax(ref this.curAttr.damage, 999);
		return this.curAttr.damage;
	}
	
	/// <summary>
	/// Monster critical hits always do double damage.
	/// </summary>
	public override float GetCriticalMultiple() {
		return 2f;
	}
	
	protected override void SetEquipSlotAndHandleSpecialCase(EquipSlot slot, bool isCheckSlot = true)
	{
		base.SetEquipSlotAndHandleSpecialCase(slot, isCheckSlot);

		// dmgExtra is added to the base result, then the total is held between 1 and 999; for
		// example, 5 with a dmgExtra of -10 gives -5, which is raised to 1.
		this.curAttr.damage += this.fullAttr.extAttr.dmgExtra;
		if (this.curAttr.damage <= 0) {
			this.curAttr.damage = 1;
		}

		CommonUtils.ClampMax(ref this.curAttr.damage, 999);
	}
	
	/// <summary>
	/// Hit chance with a catch-up rule: after a miss, hitRateMulti doubles the next hit rate, capped at 1.
	/// For example, a 0.4 rate becomes 0.8 on the next try.
	/// </summary>
	protected override bool RollHit(float hitRate)
	{
		float newHitRate = hitRate * this.hitRateMulti;
		if (newHitRate > 1f) 
		{
			newHitRate = 1f;
		}

		if (CommonUtils.RollChance(newHitRate))
		{
			this.lastHitLanded = true;

			// The doubled rate is only reset after a hit when Hero.isActionsAllOk and isAllAttacksDone are both true.
			// Otherwise the boost carries into later rolls.
			if (Hero.isActionsAllOk == true && MonsterBase.isAllAttacksDone == true)
			{
				this.hitRateMulti = 1f;
			}
		}
		else 
		{
			this.lastHitLanded = false;
			// Consecutive misses do not stack: the multiplier stays at 2 until a hit resets it.
			this.hitRateMulti = 2f;
		}

		return this.lastHitLanded;
	}

	/// <summary>
	/// Experience falls off with the level gap between player and monster. With giveExp 10, a gap
	/// of 2 gives ceil(8.1) = 9, 3 gives 7, and 4 or more gives 3. Gaps of 1 or less,
	/// including a weaker player, give the full 10. GameData.extraKillExp is then added in every case.
	/// </summary>
	public virtual int CalcGiveExp(int playerLevel)
	{
		int monsterLevel	= this.level;
		
		int deltaLevel		= playerLevel - monsterLevel;
		int getExp			= 0;
		
		if (deltaLevel <= 1)
		{
			getExp		= this.giveExp;
		}
		else if (deltaLevel == 2)
		{
			getExp		= Mathf.CeilToInt(this.giveExp * 0.81f);
		}
		else if (deltaLevel == 3)
		{
			getExp		= Mathf.CeilToInt(this.giveExp * 0.62f);
		}
		else if (deltaLevel == 4)
		{
			getExp		= Mathf.CeilToInt(this.giveExp * 0.24f);
		}
		else 
		{
			getExp		= Mathf.CeilToInt(this.giveExp * 0.24f);
		}
	
		return getExp + GameData.extraKillExp;
	}

	/// <summary>
	/// The "Affix:" header appears when either list has entries, and it covers affix names followed
	/// by skill names; the text is logged and returned.
	/// </summary>
	public string GetDebugDetail() {
		string str = "Detail:\n";
		str += "    " + this.actorDetail + "\n\n";
		
		if (this.affixList.Count > 0 || this.skillList.Count > 0)
		{
			str += "Affix:\n";
		}					
		
		for (int i = 0; i < this.affixList.Count; i++)
		{
			MonsterAffixAttribute affixAttr = (MonsterAffixAttribute)this.affixList[i];
			if (affixAttr != null)
			{
				str += "    " + affixAttr.affixName + "\n";
			}
		}
		
		for (int i = 0; i < this.skillList.Count; i++)
		{
			MonsterActiveSkillAttribute skillAttr = (MonsterActiveSkillAttribute)this.skillList[i];
			if (skillAttr != null)
			{
				str += "    " + skillAttr.skillName + "\n";
			}
		}

		Debug.Log(str);

		return str;
	}

	/// <summary>
	/// Writes one "name:detail" line per affix, then per skill, after the monster detail, and logs
	/// the result as well.
	/// </summary>
	public string GetDetailText() {
		string str = this.actorDetail + "\n\n";

		for (int i = 0; i < this.affixList.Count; i++)
		{
			MonsterAffixAttribute affixAttr = (MonsterAffixAttribute)this.affixList[i];
			if (affixAttr != null)
			{
				str += affixAttr.affixName + ":" + affixAttr.affixDetail + "\n";
			}
		}

		for (int i = 0; i < this.skillList.Count; i++)
		{
			MonsterActiveSkillAttribute skillAttr = (MonsterActiveSkillAttribute)this.skillList[i];
			if (skillAttr != null)
			{
				str += skillAttr.skillName + ":" + skillAttr.skillDetail + "\n";
			}
		}
		
		Debug.Log(str);
		
		return str;
	}
	
	public bool IsSheep() {
		return debuffList.Contains(ActorDebuffState.eSheep);
	}
	
	public bool IsAllAffixLost() {
		return debuffList.Contains(ActorDebuffState.eAllAffixLose);
	}
	
	/// <summary>
	/// A sheep or a monster that has lost all affixes gets an empty list, not null. Otherwise the
	/// entries come in this order: remote, magical, affixes, then skills.
	/// </summary>
	public List<CommonTooltipMonsterSkillAttribute> GetTooltipSkillList()
	{
		List<CommonTooltipMonsterSkillAttribute> attrList = new List<CommonTooltipMonsterSkillAttribute>();
		
		if (this.IsSheep() || this.IsAllAffixLost())
		{
			return attrList;
		}
		
		if (this.rangeMode == AttackRange.eRemote)
		{
			CommonTooltipMonsterSkillAttribute attr = new CommonTooltipMonsterSkillAttribute();
			attr.name 		= Localization.Get("cm_remote_affix_name");
			attr.detail 	= Localization.Get("cm_remote_affix_detail");
			
			attrList.Add(attr);
		}
		
		
		if (this.isMagical)
		{
			CommonTooltipMonsterSkillAttribute attr = new CommonTooltipMonsterSkillAttribute();
			attr.name 		= Localization.Get("cm_magic_affix_name");
			attr.detail 	= Localization.Get("cm_magic_affix_detail");
			
			attrList.Add(attr);
		}
		
		for (int i = 0; i < this.affixList.Count; i++)
		{
			MonsterAffixAttribute attr = (MonsterAffixAttribute)this.affixList[i];
			if (attr != null)
			{
				CommonTooltipMonsterSkillAttribute affix = new CommonTooltipMonsterSkillAttribute();
				affix.name 		= attr.affixName;
				affix.detail 	= attr.affixDetail;
				
				attrList.Add(affix);
			}
		}
		
		for (int i = 0; i < this.skillList.Count; i++)
		{
			MonsterActiveSkillAttribute attr = (MonsterActiveSkillAttribute)this.skillList[i];
			if (attr != null)
			{
				CommonTooltipMonsterSkillAttribute skill = new CommonTooltipMonsterSkillAttribute();
				skill.name 		= attr.skillName;
				skill.detail 	= attr.skillDetail;
				
				attrList.Add(skill);
			}
		}
		
		return attrList;
	}
	

	/// <summary>
	/// Sets the target's base hp to half of this monster's full hp, rounded up; for example, 7
	/// gives 4. A null target is ignored.
	/// </summary>
	public void SetHalfHp(ref Actor target) {
		if (target == null) {
			return;
		}

		target.baseAttr.hp = Mathf.CeilToInt(this.fullAttr.hp * 0.5f);
	}

	/// <summary>
	/// Every attack that resolves while isAllAttacksDone is false takes one from pendingAttackCount. The last one restores it and
	/// hands the round back to the hero, so each pendingAttackCount++ in QueueMonsterAttacks must be matched by exactly one call
	/// here.
	/// </summary>
	public override void CheckAlert()
	{
		if (MonsterBase.isAllAttacksDone == false)
		{
			MonsterBase.pendingAttackCount--;
			// The test is <= 0, not == 0, so an extra call after the count is drained still ends
			// the round instead of leaving isAllAttacksDone false.
			if (MonsterBase.pendingAttackCount <= 0)
			{
				MonsterBase.isAllAttacksDone = true;
				Hero.getInstance().CheckAlert();

				Hero.RoundEndForMonster();
			}
		}
	}

	/// <summary>
	/// Grows x and y together at speed units per second until the change on x reaches the gap to
	/// target; z is unchanged. The sign is flipped when shrinking, and the last frame can pass the
	/// target by one step. For example, going from 1 to 1.2 at speed 2 takes about 0.1 s, then
	/// waits 0.1 s more.
	/// </summary>
	protected IEnumerator ScaleTo(float target, float speed)
	{
		float startTime 	= Time.time;
		Vector3 originScale	= this.transform.localScale;
		float vScale		= target - originScale.x;

		Vector3 vScaleAdd	= Vector3.zero;

		if (vScale < 0)
		{
			speed			= speed * -1f;
		}

		while(Mathf.Abs(vScaleAdd.x) < Mathf.Abs(vScale))
		{
			if (this.isRoundEnd)
			{
				break;
			}

			vScaleAdd.x		+= speed * Time.deltaTime;	
			vScaleAdd.y		+= speed * Time.deltaTime;
			this.transform.localScale 	= originScale + vScaleAdd;
			yield return 0;
		}

		yield return new WaitForSeconds(0.1f);
	}
	
	/// <summary>
	/// When called from the round end, isRoundEnd is cleared at the start and set again at the end.
	/// A round that ends during the loop skips the remaining tweens and the wait.
	/// </summary>
	public override IEnumerator PlayAtkAnim(bool isFromRoundEnd = true)
	{
		if (isFromRoundEnd)
		{
			this.isRoundEnd = false;	
		}

		float animationTime	= 0f;

		for (int i = 0; i < this.attackTweenList.Count; i++)
		{
			if (this.isRoundEnd)
			{
				break;
			}

			UITweener tweener 	= this.attackTweenList[i];
			TweenPosition tPos 	= tweener as TweenPosition;
			if (tPos != null)
			{
				tPos.OnFirstReset();
			}

			if (tweener != null)
			{
				tweener.ResetToBeginning();
				tweener.Play();

				// The wait below is the longest tween duration, so every tween has finished before
				// the base animation runs.
				if (tweener.duration > animationTime)
				{
					animationTime = tweener.duration;
				}
			}
		}

		if (this.isRoundEnd == false)
		{
			yield return new WaitForSeconds(animationTime);
		}

		yield return StartCoroutine(base.PlayAtkAnim(isFromRoundEnd));

		Debug.Log("check isRoundEnd => true");
		if (isFromRoundEnd)
		{
			this.isRoundEnd = true;
		}
	}

	protected override void OnBeAttacked(bool isCombatAffix, Actor attacker)
	{
		base.OnBeAttacked(isCombatAffix, attacker);

		// Only direct hits fire the combat be-attacked affixes, each aimed at the attacker; hits
		// caused by combat affixes do not fire them again.
		if (isCombatAffix == false && attacker != null)
		{
			foreach(AffixSkillBase skill in this.combatBeAtkAffixList)
			{
				skill.SetTarget(attacker);
				skill.AutoWork();
			}
		}
	}
	
	/// <summary>
	/// Shakes the monster for `duration` seconds, using amplitude on each axis. At
	/// the end it snaps back to its grid cell so the shake leaves no drift.
	/// </summary>
	protected IEnumerator Shake(float duration, Vector3 amplitude)
	{
		float startTime 		= Time.time;
		Vector3 vPosAdd			= Vector3.zero;

		while(Time.time - startTime < duration)
		{
			if (this.isRoundEnd)
			{
				break;
			}

			vPosAdd 				= this.transform.localPosition;
			// Both axes use the same sine, so the motion is diagonal at about 8 Hz. The offset
			// adds to the current position each frame, which is why the position is snapped back
			// to the cell afterwards.
			vPosAdd.x				+= Mathf.Sin(Time.time * 50f) * amplitude.x;
			vPosAdd.y				+= Mathf.Sin(Time.time * 50f) * amplitude.y;
			this.transform.localPosition	= vPosAdd;

			yield return 0;
		}

		this.transform.localPosition = MaskGrid.GetGridPosition((int)this.matrixPos.x, (int)this.matrixPos.y, (int)this.transform.localPosition.z);
		yield return 0;
	}

	/// <summary>
	/// When isFromRoundAtkEnd is true, isRoundEnd is cleared and left cleared here; when it is
	/// false, isRoundEnd is set true after the base animation.
	/// </summary>
	public override IEnumerator PlayBeAtkAnim(bool isFromRoundAtkEnd) {
		if (isFromRoundAtkEnd)
		{
			this.isRoundEnd = false;
		}

		yield return StartCoroutine(base.PlayBeAtkAnim(isFromRoundAtkEnd));
		
		if (isFromRoundAtkEnd == false )
		{
			this.isRoundEnd = true;
			Debug.Log("check isRoundEnd => true, PlayBeAtkAnim");
		}

		yield return 0;
	}
	
	
	public override IEnumerator RunRoundEndAffixes()
	{
		yield return StartCoroutine(base.RunRoundEndAffixes());
	}
	
	/// <summary>
	/// Types not listed, and frost or petrification with a size matching none of the three, return
	/// an empty string. Only stun moves pos, to (0, 10); the other cases leave it as passed.
	/// </summary>
	public override string GetDebuffFx(ActorDebuffState type, ref Vector3 pos)
	{
		string res = string.Empty;
		switch(type)
		{
		case ActorDebuffState.eStun:
			res		= GameData.GetPropFxPath("yun_ani"); // 眩晕
			pos.x	= 0f;
			pos.y	= 10f;
			break;

		case ActorDebuffState.eSleep:
			res		= GameData.GetParticlePath("sleep"); // 睡眠
			break;
			
		case ActorDebuffState.eFrost:
			if (this.sizeType == MonsterSizeType.eSmall)
			{
				res 	= GameData.GetPropFxPath("ice_ani"); // 冻结
			}
			else if (this.sizeType == MonsterSizeType.eMedium)
			{
				res 	= GameData.GetPropFxPath("ice_ani_medium"); // 冻结
			}
			else if (this.sizeType == MonsterSizeType.eLarge)
			{
				res 	= GameData.GetPropFxPath("ice_ani_large"); // 冻结
			}
			break;
			
		case ActorDebuffState.ePetrochemical:
			if (this.sizeType == MonsterSizeType.eSmall)
			{
				res 	= GameData.GetPropFxPath("stone_ani"); // 石化
			}
			else if (this.sizeType == MonsterSizeType.eMedium)
			{
				res 	= GameData.GetPropFxPath("stone_ani_medium"); // 石化
			}
			else if (this.sizeType == MonsterSizeType.eLarge)
			{
				res 	= GameData.GetPropFxPath("stone_ani_large"); // 石化
			}
			break;
			
		case ActorDebuffState.ePoison:
			if (this.monsterLvlType == MonsterLevelType.eBoss)
			{
				res 	= GameData.GetMonsterFxPath("zhongdu_boss"); // 中毒
			}
			else 
			{
				res 	= GameData.GetMonsterFxPath("zhongdu"); // 中毒
			}
			break;
			
		case ActorDebuffState.eBleed:
			if (this.monsterLvlType == MonsterLevelType.eBoss)
			{
				res 	= GameData.GetMonsterFxPath("hurt_boss"); // 流血
			}
			else 
			{
				res 	= GameData.GetMonsterFxPath("hurt_npc"); // 流血
			}
			break;
		}
		return res;
	}

	public override void OnDebuffHold(bool isHold, ActorDebuffState type)
	{
		// Petrification hides every number widget and blackens the avatar and background. On
		// release the armour background returns only if armour is above zero.
		if (type == ActorDebuffState.ePetrochemical)
		{
			this.hpComponent.gameObject.SetActive(!isHold);
			this.dmgComponent.gameObject.SetActive(!isHold);
			this.armorComponent.gameObject.SetActive(!isHold);
			this.armorBgComponent.gameObject.SetActive(!isHold && this.gearDamage > 0);

			this.attackTypeComponent.gameObject.SetActive(!isHold);
			this.hpSprite.gameObject.SetActive(!isHold);
			this.avatarComponent.color = isHold ? Color.black : Color.white;
			this.bgComponent.color = isHold ? Color.black : Color.white;
		}
	}
	
	public override void ClearAllDebuffs()
	{
		base.ClearAllDebuffs();
		
		NGUITools.Destroy(this.bufferObject);
		
		NGUITools.Destroy(this.domainObject);
	}

	/// <summary>
	/// Any old marker is destroyed first, so a monster has at most one. The buff marker sits on
	/// battleLayer4 at the monster's position at creation time.
	/// </summary>
	public void ShowBuffMarker(bool isHold) {
		NGUITools.Destroy(this.bufferObject);
		this.bufferObject = null;
		
		if (isHold)
		{
			GameObject obj 		 = Resources.Load(GameData.GetParticlePath("monster_buff")) as GameObject;
			this.bufferObject	 = GameObject.Instantiate(obj) as GameObject;
			
			this.bufferObject.transform.parent 			 = GameData.GetCurrentTarget("battleLayer4").transform;
			this.bufferObject.transform.localPosition 	 = this.transform.localPosition;
			this.bufferObject.transform.localScale 		 = Vector3.one;
		}
	}

	/// <summary>
	/// Unlike the buff marker, this one is a child of the monster, so it follows it, placed at z 1.
	/// </summary>
	public void ShowDomainMarker(bool isHold) {
		NGUITools.Destroy(this.domainObject);
		this.domainObject = null;
		
		if (isHold)
		{
			GameObject obj 		 = Resources.Load(GameData.GetParticlePath("monster_domain")) as GameObject;
			this.domainObject	 = GameObject.Instantiate(obj) as GameObject;
			
			this.domainObject.transform.parent 			 = this.transform;
			this.domainObject.transform.localPosition 	 = new Vector3(0, 0, 1);
			this.domainObject.transform.localScale 		 = Vector3.one;
		}
	}

	/// <summary>
	/// Casts each affix's attr to MonsterAffixAttribute and compares its type as an int with
	/// targetAffix.
	/// </summary>
	protected bool HasAffixIn(List<AffixSkillBase> affixList, int targetAffix)
	{
		foreach(AffixSkillBase affix in affixList)
		{
			if ((int)((MonsterAffixAttribute)affix.attr).type == targetAffix)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Every skillList entry is cast to MonsterActiveSkillAttribute in the foreach.
	/// </summary>
	public bool HasSkill(int skillType) {
		foreach(MonsterActiveSkillAttribute skill in this.skillList)
		{
			if ((int)skill.skillType == skillType)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Checks the ten affix lists in this order and stops at the first match.
	/// </summary>
	public bool HasAffix(int targetAffix)
	{
		if (HasAffixIn(this.attrAffixList, targetAffix) || 
		    HasAffixIn(this.roundAffixList, targetAffix) || 
		    HasAffixIn(this.gridTurnOverAffixList, targetAffix) || 
		    HasAffixIn(this.gridRoundAffixList, targetAffix) || 
		    HasAffixIn(this.combatBeforeAtkAffixList, targetAffix) || 
		    HasAffixIn(this.combatAtkAffixList, targetAffix) || 
		    HasAffixIn(this.combatBeforeBeAtkAffixList, targetAffix) || 
		    HasAffixIn(this.combatBeAtkAffixList, targetAffix) || 
		    HasAffixIn(this.diedAffixList, targetAffix) || 
		    HasAffixIn(this.equipReplaceAffixList, targetAffix))
		{
			return true;
		}

		return false;
	}
	
	public override void StopAllSkills()
	{
		// Walks from the end, so indexes stay valid if UnInit removes the entry from autoworkList.
		// skillList is then emptied, so HasSkill and the tooltips see no skills.
		for(int i = this.autoworkList.Count - 1; i >= 0; i--)
		{
			MonsterSkillBase skill = this.autoworkList[i] as MonsterSkillBase;
			if (skill != null)
			{
				skill.UnInit();
			}
		}
		
		this.skillList.Clear();
	}

	/// <summary>
	/// Queues the hero's incoming attacks for one round. pendingAttackCount counts the attacks still to land, and
	/// isAllAttacksDone stays false until that count drains to zero in CheckAlert.
	/// </summary>
	public static void QueueMonsterAttacks(MonsterBase monsterAttacker = null, bool isBeRemoteTarget = false) {
		// 怪物按顺序攻击
		Hero hero = Hero.getInstance();
		hero.attackActorCount = 0;
		isAllAttacksDone = false;
		pendingAttackCount = 0;
		// A melee attacker adds one pending attack only if it is active, not petrified, not
		// remote, not being hit by a remote attack, and can be hurt.
		if (monsterAttacker != null && monsterAttacker.HasBehaviorState(ActorBehaviorState.eInActive) == false && monsterAttacker.HasDebuffState(ActorDebuffState.ePetrochemical) == false && monsterAttacker.rangeMode != AttackRange.eRemote && isBeRemoteTarget == false && monsterAttacker.HasBehaviorState(ActorBehaviorState.eCanNotHurt) == false)
		{
			pendingAttackCount++;		
		}
		
		foreach(MonsterBase remoteMonster in MonsterBase.remoteAttackerList)
		{
			// While the hero is invisible, no remote monster is counted. A remote monster that is
			// itself the remote target is also skipped.
			if (remoteMonster != null && remoteMonster.HasDebuffState(ActorDebuffState.ePetrochemical) == false && remoteMonster.HasBehaviorState(ActorBehaviorState.eInActive) == false && hero.HasBuffState(ActorBuffState.eInvisible) == false)
			{
				if (monsterAttacker != remoteMonster || isBeRemoteTarget == false)
				{
					if (remoteMonster.HasBehaviorState(ActorBehaviorState.eCanNotHurt) == false)
					{
						pendingAttackCount++;
					}
				}
			}
		}
		
		// Remote attacks are started after 0.15 s whenever the list is non-empty, even if none
		// were counted above.
		if (MonsterBase.remoteAttackerList.Count > 0)
		{
			HelpBehavior.GetInstance().DoRemoteMonsterAttackByDelay(monsterAttacker, 0.15f);
		}

		// With nothing to wait for, the round is completed after the same delay; otherwise the
		// round-end timer runs while CheckAlert drains the count.
		if(MonsterBase.pendingAttackCount == 0)
		{
			HelpBehavior.GetInstance().CompleteRoundByDelay(0.15f);
		}
		else
		{
			HelpBehavior.GetInstance().StartRoundEndTimer();
		}
	}

	/// <summary>
	/// Copies each public field by name onto the Monster and skips names it lacks. Values are
	/// assigned directly, so lists and other reference fields end up shared between the two
	/// objects.
	/// </summary>
	public void CopyFieldsTo(Monster monster) {
		System.Reflection.FieldInfo[] destFields = this.GetType().GetFields();
		for (int i = 0; i < destFields.Length; i++) {
			FieldInfo field = monster.GetType().GetField(destFields[i].Name);
			if (field != null) {
				field.SetValue(monster, destFields[i].GetValue(this));
			}
		}
	}

	/// <summary>
	/// Elites and bosses share one background whatever isMagicalMonster is; the magical flag only
	/// changes the result for other types. For example, (eNormal, true) gives "npc_bg_003".
	/// </summary>
	public static string GetBgSpriteName(MonsterLevelType lvlType, bool isMagicalMonster) {
		if (lvlType == MonsterLevelType.eElite)
		{
			return "npc_bg_002";
		}

		if (lvlType == MonsterLevelType.eBoss)
		{
			return "npc_bg_002";
		}

		if (isMagicalMonster)
		{
			return "npc_bg_003";
		}

		return "npc_bg_001";
	}

	/// <summary>
	/// Waits until setup has finished (isInit), then adds ceil(MaxArmor * rate) to armour, floored at
	/// 0, and stops. A negative rate lowers armour.
	/// </summary>
	protected IEnumerator AddArmorByRateWhenReady(float rate)
	{
		while(true)
		{
			if (this.isInit)
			{
				// For example, MaxArmor 10 with rate 0.25 adds ceil(2.5) = 3, and rate -0.25 adds
				// ceil(-2.5) = -2.
				this.gearDamage += Mathf.CeilToInt(this.MaxArmor * rate);
				if (this.gearDamage < 0) {
					this.gearDamage = 0;
				}

				yield return 0;
				yield break;
			}

			yield return 0;
		}
	}

	/// <summary>
	/// A dead monster ignores the call; otherwise the change waits in a coroutine until isInit is
	/// set.
	/// </summary>
	public void AddArmorByRate(float rate) {
		if (this.state != ActorState.eDied)
		{
			this.StartCoroutine(this.AddArmorByRateWhenReady(rate));
		}
	}

	/// <summary>
	/// Same waiting pattern as AddArmorByRateWhenReady, but adds a flat amount; for example, -5 on
	/// 3 armour ends at 0.
	/// </summary>
	protected IEnumerator AddArmorWhenReady(int armor)
	{
		while(true)
		{
			if (this.isInit)
			{
				this.gearDamage += armor;
				if (this.gearDamage < 0) {
					this.gearDamage = 0;
				}

				yield return 0;
				yield break;
			}
			
			yield return 0;
		}
	}
	
	public void AddArmor(int armor) {
		if (this.state != ActorState.eDied)
		{
			this.StartCoroutine(this.AddArmorWhenReady(armor));
		}
	}

	/// <summary>
	/// Walks autoworkList from the end and cancels only debuff-type skills. skillList is then
	/// emptied in full, whatever the skill types were.
	/// </summary>
	public void CancelDebuffSkills()
	{
		for(int i = this.autoworkList.Count - 1; i >= 0; i--)
		{
			SkillBase skill = this.autoworkList[i] as SkillBase;
			if (skill != null && skill.passiveType == BuffType.eDebuff)
			{
				skill.CancelSkill();
			}
		}
		
		this.skillList.Clear();
	}

	/// <summary>
	/// With no Monster returned by GameData.GetMbRestoreLockHolder, the effect flies to the fixed GameMacro coordinates
	/// instead of to a monster.
	/// </summary>
	public static void FlySoul(MonsterBase monster, Transform trans, int type = 1) {
		Monster m = GameData.GetMbRestoreLockHolder(monster);
		if (m == null) {
			SkillFxManager.FlySoulFx(trans.localPosition, new Vector3(GameMacro.SoulGaugePosX, GameMacro.SoulGaugePosY, 0f), type, true);
		} else {
			SkillFxManager.FlySoulFx(trans.localPosition, m.transform.localPosition, type, false);
		}
	}

	/// <summary>
	/// With no Monster returned by GameData.GetMpRestoreLockHolder, the mana effect flies to the
	/// hero's body instead.
	/// </summary>
	public static void FlyRestoreMp(MonsterBase monster, Transform trans) {
		Monster m = GameData.GetMpRestoreLockHolder(monster);
		if (m == null) {
			SkillFxManager.PlayRestoreMp(trans.localPosition, SkillFxManager.GetHeroBodyPos(Hero.getInstance()), true);
		} else {
			SkillFxManager.PlayRestoreMp(trans.localPosition, m.transform.localPosition, false);
		}
	}
	
	public override void Disappear()
	{
		base.Disappear();
				
		// Leaves the visible list and gives the cell back to the usable grid, adding it only if it
		// is not already there, then hides the monster.
		GameData.visiableMonsterList.Remove(this);
		GameData.GetMbRestoreLockHolder(this);
		if (GameData.usableGridList.IndexOf(this.MatrixPos) == -1)
		{
			GameData.usableGridList.Add(this.MatrixPos);
		}
		this.SetHidden(true);
	}
	
	/// <summary>
	/// Registers a living monster on the board. Close-range monsters block their grid cells unless
	/// they have eUnblock, and the cell is removed from GameData.usableGridList.
	/// </summary>
	public override void Appear()
	{
		base.Appear();

		// A dead monster is not registered again.
		if (this.state != ActorState.eDied)
		{
			// Only close-range monsters update grid state; remote monsters skip UpdateGrids here.
			if (this.rangeMode == AttackRange.eClose)
			{
				if (this.HasBehaviorState(ActorBehaviorState.eUnblock))
				{
					this.UpdateGrids(true, false, false);
				}
				else 
				{
					this.UpdateGrids(true, true, false);
				}
			}

			if (GameData.visiableMonsterList.IndexOf(this) == -1)
			{
				GameData.visiableMonsterList.Add(this);
			}

			GameData.usableGridList.Remove(this.MatrixPos);

			// The first call only sets the flag; SetHidden runs on later calls.
			if (isFirstAppeard)
			{
				this.SetHidden(false);
			}
			else 
			{
				isFirstAppeard = true;
			}
		}
	}

	/// <summary>
	/// A remote monster that is still alive here becomes close-range and unblocking, and is removed
	/// from remoteAttackerList so it stops taking part in remote attacks.
	/// </summary>
	public override void EraseAllAffixEnt()
	{
		base.EraseAllAffixEnt();

		if (this.state != ActorState.eDied && this.rangeMode == AttackRange.eRemote)
		{
			this.rangeMode = AttackRange.eClose;
			remoteAttackerList.Remove(this);

			this.AddBehaviorState(ActorBehaviorState.eUnblock);
		}
	}
	
	public override int ActorDefenseEvent(AttackMode atkMode, int damage)
	{
		// Monsters take incoming damage unchanged, with no reduction here.
		return damage;
	}
	
	public override void EndAttack()
	{
		base.EndAttack();

		// 下一个怪攻击预警 停止
		for (int i = 0; i < this.attackTweenList.Count; i++)
		{
			UITweener tweener 		 = this.attackTweenList[i];
			tweener.enabled			 = false;
		}
	}

	#endregion
}
