using System.Collections.Generic;

/// <summary>
/// The one row of the DMSTransTemplete table: how far DMSystem lets the scene weight move when it
/// shifts a floor from one difficulty band to another (L2M: low to middle ...).
/// </summary>
public class DMSTransTemplete
{
    public float L2M;
    public float L2H;
    public float M2L;
    public float M2H;
    public float H2L;
    public float H2M;

    public static DMSTransTemplete GetTemplete()
    {
        List<DMSTransTemplete> list = DbObjectBase<DMSTransTemplete>.ReadAll(false);
        return list.Count > 0 ? list[0] : new DMSTransTemplete();
    }
}
