using System;
using System.Collections.Generic;

/// <summary>
/// Holds the skill that does the work of each monster active skill type: one instance per type,
/// shared by every monster (and the venom trap) that casts it, so a new cast on the hero restarts
/// the running one instead of stacking.
/// </summary>
public class MonsterSkillImpBase
{
    protected static Dictionary<MonsterActiveSkillType, SkillBase> instMap = new Dictionary<MonsterActiveSkillType, SkillBase>();

    /// <summary>
    /// The instance for the type, made from skillClass the first time.
    /// </summary>
    public static SkillBase GetInst(MonsterActiveSkillType type, Type skillClass)
    {
        SkillBase skill;
        if (!instMap.TryGetValue(type, out skill))
        {
            skill = (SkillBase)Activator.CreateInstance(skillClass);
            instMap[type] = skill;
        }
        return skill;
    }
}
