// Kinds of bonus that carry over from run to run (UserCarryOverAttribute rows).
public enum CarryOverType
{
    eUnknow,
    eHp,
    eMp,
    eCoin
}
