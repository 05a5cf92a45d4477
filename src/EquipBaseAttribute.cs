/// <summary>
/// A row of the equipment table. The price grows with each purchase and is kept across versions
/// (PlatformWork); ResetAllPrice puts every price back to its base price.
/// </summary>
public class EquipBaseAttribute : DbObjectBase<EquipBaseAttribute>
{
    public int id;
    public string name;
    public string nameEn;
    public string spriteName;
    public EquipType type;
    public EquipSubType subType;
    public EquipClassType classType;
    public EquipSlot slot;
    public EquipQuality quality;
    public WeaponByHand weaponByHand;
    public AttackMode attackMode;
    public AttackRange attackRange;
    public MagicType magicType;
    public int level;
    public int reqStrength;
    public int reqDex;
    public int reqIntelligence;
    public int reqStamina;
    public int minAtk;
    public int maxAtk;
    public int armor;
    public int basePrice;
    public int price;

    public void UpdatePrice(int newPrice)
    {
        price = newPrice;
        UpdateRow("id", "price");
    }

    /// <summary>
    /// After a purchase: the item costs a tenth of its base price more (at least 1).
    /// </summary>
    public static void UpdatePriceById(int id)
    {
        EquipBaseAttribute attr = SelectOne("id = @p0", id);
        if (attr != null)
        {
            attr.UpdatePrice(attr.price + UnityEngine.Mathf.Max(1, attr.basePrice / 10));
        }
    }

    public static void ResetAllPrice()
    {
        Execute("UPDATE EquipBaseAttribute SET price = basePrice");
    }
}
