using UnityEngine;

/// <summary>
/// 虚弱词条: a monster's hit weakens the hero, whose attacks then do weakenVal less damage until a
/// cleaner lifts it. The hero stash keeps both the damage buff and weakenVal.
/// </summary>
public class WeakenAffix : CombatAttackAffixBase
{
    public static int weakenVal;
    public static int overlapCount;

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (target is Hero && !target.HasBuffState(ActorBuffState.eWeakenImmune) && !target.HasBuffState(ActorBuffState.eAllImmune) && CommonUtils.RollChance(attr.triggerRate))
        {
            int val = Mathf.CeilToInt(affectVal);
            weakenVal += val;
            overlapCount++;
            Hero.getInstance().dmgAllBuff -= val;
        }
        return true;
    }

    public static void Clean()
    {
        Hero.getInstance().dmgAllBuff += weakenVal;
        Reset();
    }

    public static void Reset()
    {
        weakenVal = 0;
        overlapCount = 0;
    }
}
