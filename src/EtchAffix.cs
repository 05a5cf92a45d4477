using UnityEngine;

/// <summary>
/// 腐蚀词条: a monster's hit (or acid) etches the hero, who then takes etchVal more damage from every
/// hit until a cleaner lifts it. The hero stash keeps both the damage debuff and etchVal.
/// </summary>
public class EtchAffix : CombatAttackAffixBase
{
    public static int etchVal;
    public static int overlapCount;

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (target is Hero && !target.HasBuffState(ActorBuffState.eAllImmune) && CommonUtils.RollChance(attr.triggerRate))
        {
            SetEffect(Mathf.CeilToInt(affectVal));
        }
        return true;
    }

    public static void SetEffect(int val)
    {
        etchVal += val;
        overlapCount++;
        Hero.getInstance().takeDmgAllDebuff += val;
    }

    public static void Clean()
    {
        Hero.getInstance().takeDmgAllDebuff -= etchVal;
        Reset();
    }

    public static void Reset()
    {
        etchVal = 0;
        overlapCount = 0;
    }
}
