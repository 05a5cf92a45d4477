using UnityEngine;

public class ExchangeExSkill : PropSkillBase {

	public ExchangeExSkill()
    {
    }

    /// <summary>
    /// Swaps the target's hp and attack by moving the difference from one to the other.
    /// </summary>
    public override bool DoWork()
    {
        base.DoWork();
        if (target!=null && target.state!= ActorState.eDied
            && !target.HasBuffState(ActorBuffState.eAllImmune))
        {
            int atk = target.GetAttackValue(EquipSlot.eUnknow);
            int hp = target.Blood;
            // Example: hp 12 and attack 5 give a difference of 7, which is taken off the hp
            // here and added to the attack (dmgExtra) below.
            int diff = hp - atk;
            if (diff <0)
            {
                target.IncHp(-diff);
            }else if (diff > 0)
            {
                target.GetInjured(diff,1);
            }
            BaseAttribute attr = new BaseAttribute();
            attr.extAttr.dmgExtra = diff;
            target.AddAttrBase(attr,true);
            return true;
        }
        // Nothing was applied: the prop is not spent.
        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        if (monster != null && monster.state != ActorState.eDied && !GameData.isBossFloor
            && monster.monsterLvlType != MonsterLevelType.eBoss
            && monster.monsterLvlType != MonsterLevelType.eElite
            && !monster.HasBuffState(ActorBuffState.eAllImmune))
        {
            return true;
        }
        return false;
    }
}
