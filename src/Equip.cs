/*
 * An equipment pickup. Clicking one that is not in a slot hides it, inserts its attributes into
 * the equipment database under the hero, stores the returned id and owner, adds it to the backpack
 * and plays the pickup sound.
 */
using UnityEngine;

public class Equip : ObjectBase {
	public EquipAttribute attr;
	public bool isInSlot = true;
	
	protected override void OnClick() {
		if(isInSlot) return;
		this.gameObject.SetActive(false);
		Hero owner = Hero.getInstance();
		if(owner) {
			int equipId = EquipDatabase.InsertOne(owner.userHeroId, attr);
			attr.userEquipId = equipId;
			attr.owner = owner;
			owner.AddItem2Backpack(attr);
			Singleton2Mono<AudioManager>.GetInstance().PlayPickBox();
		}
	}

	new public static Equip GetScriptComponent(GameObject actor) {
		return ObjectBase.GetScriptComponent(actor, typeof(Equip).Name) as Equip;
	}
}
