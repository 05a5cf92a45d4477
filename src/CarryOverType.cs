// Kinds of bonus that carry over from run to run (user_carry_over rows).
public enum CarryOverType
{
    eUnknow,
    eHp,
    eMp,
    eCoin
}
