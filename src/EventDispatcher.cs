/*
 * Queues story events and plays them one at a time through the dialogue system. AddEvent fills a
 * static list, and the Dispatch coroutine started in Start polls it every frame. When playing is
 * allowed, Dispatch pushes hero stats, environment stats and a random seed into Lua, then spawns
 * an NPC that carries the conversation. Lua observers reopen dispatch, update map conditions and
 * run event results from variables that conversations set. ClampValue and the enum converters are
 * registered so conversations can call them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PixelCrushers.DialogueSystem;
using Language.Lua;

class EventDispatcher : Singleton2Mono<EventDispatcher> {
	public static EventAttribute curEvent = null;
	public static List<EventAttribute> events = new List<EventAttribute>();
	public DialogueSystemController dialogueManager;
	/// <summary>
	/// Gates Dispatch. It is false from the moment an event is dispatched until a dialogue-end
	/// signal sets it back to true.
	/// </summary>
	protected bool isCanPlay = true;
	private static Vector3 curNpcPos;
	public static Vector3 CurNpcPos {
		get {
			return curNpcPos;
		}
		set {
			curNpcPos = value;
		}
	}
	// Use this for initialization
	protected void Start () {
		Singleton2Mono<EventDispatcher>.SetIntance(this);
		// Each variable is checked at every dialogue entry, and the handlers reset it so that a
		// repeated value registers as a new change.
		DialogueManager.AddLuaObserver("Variable['IsDialogueEnd']", LuaWatchFrequency.EveryDialogueEntry, new LuaChangedDelegate(OnDialogueEnd));
		DialogueManager.AddLuaObserver("Variable['EventState']", LuaWatchFrequency.EveryDialogueEntry, new LuaChangedDelegate(EventStateObserver));
		DialogueManager.AddLuaObserver("Variable['EventResult']", LuaWatchFrequency.EveryDialogueEntry, new LuaChangedDelegate(DisposeEventResult));
		Lua.RegisterFunction("ClampValue",this, typeof(EventDispatcher).GetMethod("ClampValue"));
		Lua.RegisterFunction("ChangeGodType2Num",this, typeof(EventDispatcher).GetMethod("ChangeGodType2Num"));
		Lua.RegisterFunction("ChangeMonsterType2Num",this, typeof(EventDispatcher).GetMethod("ChangeMonsterType2Num"));
		StartCoroutine(Dispatch());
		dialogueManager = gameObject.GetComponent<DialogueSystemController>();
	}
	/// <summary>
	/// A full reset: it drops every queued event, and only when a Dialogue Manager object exists
	/// does it stop the conversation and reopen dispatch.
	/// </summary>
	public void OnDialogueEnd() {
		Debug.Log("Clear events");
		events.Clear();
		GameObject obj = GameObject.Find("Dialogue Manager");
		if(obj != null) {
			if(dialogueManager == null) dialogueManager = obj.GetComponent<DialogueSystemController>();
			dialogueManager.StopConversation();
			isCanPlay = true;
			curEvent = null;
		}
	}
	protected void OnDialogueEnd(LuaWatchItem item, Lua.Result result) {
		Debug.Log("Dialogue end");
		// Only a true value ends the current event. The variable is set back to false either way
		// so the next true is seen.
		if(result.AsBool) {
			curEvent = null;
			isCanPlay = true;
		}
		DialogueLua.SetVariable("IsDialogueEnd", false);
	}
	protected void EventStateObserver(LuaWatchItem item, Lua.Result result) {
		LuaTableWrapper table = result.AsTable;
		if(table == null) return;
		foreach(string key in table.Keys) {
			// Each key must be a QuestEventCondType name, or Enum.Parse throws, and each value
			// must be a bool.
			QuestEventCondType t = (QuestEventCondType)System.Enum.Parse(typeof(QuestEventCondType), key);
			GameData.mapEventConditionSet(t, (bool)table[key]);
		}
		DialogueLua.SetVariable("EventState", null);
		EventStateObserver();
	}
	protected void DisposeEventResult(LuaWatchItem item, Lua.Result result) {
		LuaTableWrapper table = result.AsTable;
		if(table == null || table.luaTable == null) return;
		LuaTable rawTable = table.luaTable;
		foreach(LuaValue key in rawTable.Keys) {
			// Keys name QuestEventResultType values. Plain values run the float overload and table
			// values run the LuaTable overload.
			QuestEventResultType type = (QuestEventResultType)System.Enum.Parse(typeof(QuestEventResultType), key.ToString());
			Lua.Result value = new Lua.Result(rawTable.GetValue(key));
			if(!value.IsTable) {
				EventResultFactory.Execute(type, value.AsFloat);
			} else {
				EventResultFactory.Execute(type, (LuaTable)value.luaValue);
			}
		}
		DialogueLua.SetVariable("EventResult", null);
	}
	protected void EventStateObserver() {
		// Schedules rain only once, after the old diary is found. At level 4, for example, rain
		// falls at level 7, 8 or 9, because the integer Random.Range(3, 6) yields 3 to 5.
		if(GameData.rainedTimes == 0 && GameData.mapEventCondition[QuestEventCondType.eHasOldDiary]) {
			GameData.rainedTimes = GameData.curLvlPoint + Random.Range(3, 6);
		}
	}
	public static void AddEvent(EventAttribute item, int count = 1) {
		if(GameData.mode != GameMode.eNormal) return;
		Debug.Log("Add event =>" + item.conversationName);
		// count caps the queue length rather than the copies added. With the default of 1, an item
		// is added only when the queue is empty.
		if(events.Count < count) {
			events.Add(item);
		}
	}
	protected IEnumerator Dispatch() {
		while(true) {
			if(events.Count > 0) {
				Debug.Log("event count => " + events.Count + ", state => " + isCanPlay);
			}
			// Lua values are refreshed before the NPC spawns so the conversation reads current
			// stats, and the one-second wait spaces dispatches apart.
			if(events.Count > 0 && isCanPlay) {
				isCanPlay = false;
				curEvent = events[0];
				RefreshHeroStat();
				RefreshEnvironmentStat();
				DispatchRandomSeed();
				DispatchEvent(curEvent);
				events.RemoveAt(0);
				// An isAppearedOnce of 1 becomes 2 and is saved, and EventManager skips events at
				// 2 or more.
				if(curEvent.isAppearedOnce == 1) {
					++curEvent.isAppearedOnce;
					curEvent.Save();
				}
				Debug.Log("Dispatcher event =>" + curEvent.conversationName);
				yield return new WaitForSeconds(1f);
			}
			yield return 0;
		}
	}
	protected void DispatchEvent(EventAttribute item) {
		GameObject originalObj = Resources.Load(GameData.GetBattlePath("Npc"), typeof(GameObject)) as GameObject;
		GameObject obj = Instantiate(originalObj) as GameObject;
		obj.name = item.npcName;
		ConversationTrigger trigger = obj.GetComponent<ConversationTrigger>();
		if(trigger != null) {
			trigger.conversation = item.conversationName;
		}
		OverrideActorName actorName = obj.GetComponent<OverrideActorName>();
		if(actorName != null) {
			actorName.overrideName = item.npcName;
		}
		Destroy(obj, 2f);
		if(dialogueManager != null) {
			PixelCrushers.DialogueSystem.NGUI.NGUIDialogueUI tween = dialogueManager.DialogueUI as PixelCrushers.DialogueSystem.NGUI.NGUIDialogueUI;
			// The dialogue panel tweens in from CurNpcPos, which therefore has to be set before
			// dispatch. The dialogue manager's UI must be an NGUIDialogueUI.
			tween.dialogue.positionTween.from = CurNpcPos;
			tween.dialogue.positionTween.PlayForward();
			tween.dialogue.scaleTween.PlayForward();
		}
	}
	protected void DispatchRandomSeed() {
		float num = Random.Range(0f, 1f);
		DialogueLua.SetVariable("RandomSeed", num);
	}
	protected void RefreshHeroStat() {
		if(Hero.getInstance() != null) {
			EquipAttribute equip = Hero.getInstance().GetBackupEquip(AttrOperateAction.eGetAll);
			DialogueLua.SetVariable("Stamina", equip.stamina);
			DialogueLua.SetVariable("Intelligence", equip.intelligence);
			DialogueLua.SetVariable("Strength", equip.strength);
			DialogueLua.SetVariable("Dex", equip.dex);
			DialogueLua.SetVariable("Coins", GameData.userProperty.goldCoins);
			DialogueLua.SetVariable("HeroType", Hero.getInstance().heroType.ToString());
			DialogueLua.SetVariable("PropCount", PropUIManager.GetCurPropCount());
			DialogueLua.SetVariable("IsLevelCleared", KillAllMonsterTask.isCompleted);
			if(SubSceneManager.Instance != null) {
				DialogueLua.SetVariable("Deposit", SubSceneManager.Instance.deposit);
			} else {
				DialogueLua.SetVariable("Deposit", 0);
			}
		}
	}
	protected void RefreshStarEffect(SceneStarType starType) {
		// Writes sub-types 1 to 3 as fields of the Lua item named after the star type, so eGold
		// gets three counts, for example.
		for(int i = 1; i < 4; ++i) {
			SceneStarSubType subType = (SceneStarSubType)i;
			int count = UserStarsAttribute.GetStarNumsBySubType(GameData.userStarList, starType, subType);
			DialogueLua.SetItemField(starType.ToString(), subType.ToString(), count);
		}
	}
	protected void RefreshEventStat() {
		foreach(QuestEventCondType key in GameData.mapEventCondition.Keys) {
			DialogueLua.SetItemField("EventCond", key.ToString(), GameData.mapEventCondition[key]);
		}
	}
	protected void RefreshEnvironmentStat() {
		if(Hero.getInstance() != null) {
			RefreshStarEffect(SceneStarType.eCopper);
			RefreshStarEffect(SceneStarType.eSilver);
			RefreshStarEffect(SceneStarType.eGold);
		}
		RefreshEventStat();
	}
	public double ClampValue(double min, double max) {
		// Gives Lua an inclusive range. The bounds are truncated to int and max+1 is passed
		// because the integer Random.Range excludes its upper end, so (2, 5) yields 2 to 5.
		return Random.Range((int)min, (int)max + 1);
	}
	public double ChangeGodType2Num(string typeStr) {
		return (int)System.Enum.Parse(typeof(GodType), typeStr);
	}
	public double ChangeMonsterType2Num(string typeStr) {
		return (int)System.Enum.Parse(typeof(MonsterType), typeStr);
	}
}
