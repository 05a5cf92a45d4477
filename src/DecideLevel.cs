// Difficulty band of the dynamic difficulty system; DMSystem subtracts the values, so keep the order.
public enum DecideLevel
{
    eLow,
    eMiddle,
    eHigh
}
