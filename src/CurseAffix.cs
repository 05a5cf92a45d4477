using UnityEngine;

/// <summary>
/// 诅咒词条: a monster's hit curses the hero, lowering its four main stats. The curse adds up over
/// the run (curseVal, kept in the hero stash) until a cleaner lifts it.
/// </summary>
public class CurseAffix : CombatAttackAffixBase
{
    public static int curseVal;
    public static int overlapCount;

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (target is Hero && !target.HasBuffState(ActorBuffState.eCurseImmune) && !target.HasBuffState(ActorBuffState.eAllImmune) && CommonUtils.RollChance(attr.triggerRate))
        {
            SetEffect(-Mathf.CeilToInt(affectVal));
        }
        return true;
    }

    /// <summary>
    /// Adds val (negative: a curse) to the hero's strength, dex, intelligence and stamina.
    /// </summary>
    public static void SetEffect(int val)
    {
        curseVal += val;
        overlapCount++;
        Apply(val);
    }

    /// <summary>
    /// Puts the saved curse back on a hero made anew from the stash.
    /// </summary>
    public static void ForceInit()
    {
        Apply(curseVal);
    }

    public static void Clean()
    {
        Apply(-curseVal);
        Reset();
    }

    public static void Reset()
    {
        curseVal = 0;
        overlapCount = 0;
    }

    static void Apply(int val)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.strength = val;
        attr.dex = val;
        attr.intelligence = val;
        attr.stamina = val;
        Hero.getInstance().SetTempAttribute(attr, true);
    }
}
