/// <summary>
/// A prop: texts and art, its soul cost (plus extraSoulCost while a curse lasts), effect value,
/// shop price (kept across versions) and whether it drops.
/// </summary>
public class PropAttribute : DbObjectBase<PropAttribute>
{
    public static int extraSoulCost;

    public PropType type;
    public string name;
    public string detail;
    public string spriteName;
    public int soulCost;
    public float effectVal;
    public int basePrice;
    public int price;
    public bool isInDropPool;
    public bool canDrop;
    public int leftCount;

    public int GetCost()
    {
        return soulCost;
    }

    public int GetFullCost()
    {
        return soulCost + extraSoulCost;
    }

    public void UpdatePrice(int newPrice)
    {
        price = newPrice;
        UpdateRow("type", "price");
    }

    public static void ResetAllPrice()
    {
        Execute("UPDATE PropAttribute SET price = basePrice");
    }
}
