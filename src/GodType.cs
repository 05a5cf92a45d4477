/// <summary>
/// The gods, in GodDebuffType's order, after a leading unknown value.
/// </summary>
public enum GodType
{
    eUnkonw,
    eGodOfRock,
    eGodOfContract,
    eGodOfRevenge,
    eGodOfMagic,
    eGodOfGoblin,
    eGodOfCure,
    eGodOfCombat,
    eGodOfDesolation,
    eGodOfEvil
}
