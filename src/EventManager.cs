/*
 * A hero-targeted affix that checks story event triggers. Start builds a single static instance on
 * the hero, and Stop detaches it. Each AutoWork pass that the base allows, while play isn't
 * force-stopped, tests enter-triggered events when that flag is set and then four specific event
 * types. Candidates come from GameData.eventLevelList. An event qualifies when it is non-random,
 * shown fewer than twice, unchecked and all its conditions match. A successful roll queues it in
 * EventDispatcher, removes it from the list and marks it checked.
 */
using UnityEngine;
using System.Collections.Generic;
using PixelCrushers.DialogueSystem;

class EventManager : EventAffixBase {
	public static EventManager manager = null;
	public EventManager() {
		isTargetSelf = true;
	}
	new public static void Start () {
		// This guard keeps one instance, and a second Start is ignored until Stop clears it.
		if(manager != null) return;
		AffixBaseAttribute attr = new AffixBaseAttribute();
		attr.affixName = "EventManager";
		manager = new EventManager();
		manager.SetAffixAttr(attr);
		manager.SetOwner(Hero.getInstance());
		manager.SetTarget(Hero.getInstance());
	}
	new public static void Stop() {
		if(manager != null) {
			manager.RemoveTarget();
			manager = null;
		}
	}
	public override bool AutoWork () {
		bool result = base.AutoWork();
		if(!result || GameData.isForceStop) return false;
		if(GameData.mapEventCondition[QuestEventCondType.eIsDisplayByEnter]) {
			CheckEnterEventTrigger();
		}
		CheckEventTriggerByType(QuestEventType.eRoomOfOrcs2);
		CheckEventTriggerByType(QuestEventType.eResetMan2);
		CheckEventTriggerByType(QuestEventType.eMinionOfDemonRage2);
		CheckEventTriggerByType(QuestEventType.eHellKitchen2);
		return result;
	}
	new public static void CheckEnterEventTrigger(bool isInSubScene = false) {
		if(GameData.mode != GameMode.eNormal) return;
		// Walks backwards because matched events are removed from GameData.eventLevelList during the loop.
		for(int i = GameData.eventLevelList.Count - 1; i >=0 ; --i) {
			EventAttribute attr = GameData.eventLevelList[i];
			if(attr != null && !attr.isRandom && attr.isInSubScene == isInSubScene) {
				if(attr.isAppearedOnce < 2 && IsHasCond(attr.condList, QuestEventCondType.eIsDisplayByEnter) && CheckConds(attr.condList) && !attr.isChecked) {
					if(CommonUtils.RollChance(attr.triggerRate)) {
						EventDispatcher.AddEvent(attr);
						GameData.eventLevelList.Remove(attr);
						attr.isChecked = true;
					}
				}	
			}
		}
		// The enter flag is cleared even when nothing fired, so enter events are tested once each
		// time the flag is set.
		GameData.mapEventCondition[QuestEventCondType.eIsDisplayByEnter] = false;
	}
	public void CheckNonrandomEventTrigger() {
		if(GameData.mode != GameMode.eNormal) return;
		for(int i = GameData.eventLevelList.Count - 1; i >=0 ; --i) {
			EventAttribute attr = GameData.eventLevelList[i];
			if(attr != null && !attr.isRandom) {
				// Unlike the other checks, any event whose conditions match leaves the list and is
				// marked checked even when the roll fails or the event was already checked.
				if(attr.isAppearedOnce < 2 && CheckConds(attr.condList)) {
					if(!attr.isChecked && CommonUtils.RollChance(attr.triggerRate)) {
						EventDispatcher.AddEvent(attr);
					}
					GameData.eventLevelList.Remove(attr);
					attr.isChecked = true;
				}	
			}
		}
		GameData.mapEventCondition[QuestEventCondType.eIsDisplayByEnter] = false;
	}
	public static void CheckEventTriggerByType(QuestEventType type) {
		if(GameData.mode != GameMode.eNormal) {
			return;
		}
		for(int i = GameData.eventLevelList.Count - 1; i >=0 ; --i) {
			EventAttribute attr = GameData.eventLevelList[i];
			if(attr != null && !attr.isRandom && attr.type == type) {
				if(attr.isAppearedOnce < 2 && CheckConds(attr.condList) && !attr.isChecked) {
					if(CommonUtils.RollChance(attr.triggerRate)) {
						EventDispatcher.AddEvent(attr);
						GameData.eventLevelList.Remove(attr);
						attr.isChecked = true;
					}
				}
			}
		}
	}
	public static EventAttribute GetOneRandomEvent(bool isInSubScene) {
		if(GameData.mode != GameMode.eNormal) return null;
		for(int i = GameData.eventLevelList.Count - 1; i >=0 ; --i) {
			EventAttribute attr = GameData.eventLevelList[i];
			// Returns the first match found scanning from the end, and a failed roll moves on to
			// the next candidate instead of returning null.
			if(attr != null && attr.isRandom && attr.isAppearedOnce < 2 && CheckConds(attr.condList) && !attr.isChecked && CommonUtils.RollChance(attr.triggerRate) && attr.isInSubScene == isInSubScene) {
				GameData.eventLevelList.Remove(attr);
				attr.isChecked = true;
				return attr;
			}
		}
		return null;
	}
	protected static bool IsHasCond(List<EventCondAttribute> condList, QuestEventCondType type) {
		// eDefault never counts as present.
		if(condList != null && type != QuestEventCondType.eDefault) {
			foreach(EventCondAttribute cond in condList) {
				if(cond.type == type) {
					return true;
				}
			}
		}
		return false;
	}
	protected static bool CheckConds(List<EventCondAttribute> condList) {
		if(condList == null) return true;
		foreach(EventCondAttribute cond in condList) {
			// Each condition must equal the current flag. A null list means there are no
			// conditions, so the event passes.
			if(cond.cond != GameData.mapEventCondition[cond.type]) {
				return false;
			}
		}
		return true;
	}
}
