/// <summary>
/// Twelve moments an affix can act at; eAttribute is 0, the default.
/// </summary>
public enum AffixUsageType
{
    eAttribute,
    eRound,
    eGridRound,
    eGridTurnOver,
    eCombatBeforeAttack,
    eCombatAttack,
    eCombatBeforeBeAttack,
    eCombatBeAttack,
    eDied,
    eEquipReplace,
    eEvent,
    eLevelLoad
}
