/// <summary>
/// One slot of the shop state (GameData.shopItems).
/// </summary>
public class ShopItemAttribute
{
    public ShopType type;
    public int id;
    public int price;
}
