using UnityEngine;

public class ExchangeExSkill : PropSkillBase {

	public ExchangeExSkill()
    {
    }

    /// <summary>
    /// Swaps the target's base value for its extra value by shifting the difference.
    /// </summary>
    public override bool DoWork()
    {
        base.DoWork();
        if (target!=null && target.state!= ActorState.eDied
            && !target.HasBuffState(ActorBuffState.eAllImmune))
        {
            int heroNewVal = target.GetAttackValue(EquipSlot.eUnknow);
            int targetAtk = target.Blood;
            // Example: total 12 with a new value of 5 gives a difference of 7, which is removed
            // here and stored as dmgExtra below.
            int heroOldExAtk = targetAtk - heroNewVal;
            if (heroOldExAtk <0)
            {
                target.IncHp(-heroOldExAtk);
            }else if (heroOldExAtk > 0)
            {
                target.GetInjured(heroOldExAtk,1);
            }
            BaseAttribute attr = new BaseAttribute();
            attr.extAttr.dmgExtra = heroOldExAtk;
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
