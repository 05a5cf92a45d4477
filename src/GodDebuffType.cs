/// <summary>
/// Kinds of god curse, in the same order as GodType's gods.
/// </summary>
public enum GodDebuffType
{
    eUnknow,
    eDebuffOfRock,
    eDebuffOfContract,
    eDebuffOfRevenge,
    eDebuffOfMagic,
    eDebuffOfGoblin,
    eDebuffOfCure,
    eDebuffOfCombat,
    eDebuffOfDesolation,
    eDebuffOfEvil
}
