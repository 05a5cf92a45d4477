/// <summary>
/// Conditions for a scene star, from none through kill and no-relive rules.
/// </summary>
public enum SceneStarCondition
{
    eNone,
    eReach,
    eUnGetable,
    eKillAllMonsterBefore,
    eDoNotUseRelive,
    eKillAllMonsterAndDoNotUseProp,
    eKillAllMonsterAndDoNotUseRelive,
    eKillCurrentBoss
}
