/// <summary>
/// A shop cell that picks its NPC sprite from its ShopType at start and, unless every grid is
/// blocked, updates the grids around it. A left click opens the matching backpack screen, except
/// the equip furnace, which only shows an unavailable toast. Hovering shows a hammer cursor over
/// either furnace and a shop cursor over the other types.
/// </summary>
public class ShopGrid : GridBase
{
	protected override void Start()
	{
		// A type with no case here keeps the sprite it already has.
		switch (this.type)
		{
		case ShopType.eEquipShop:
			this.sprite.spriteName = "npc_002_mini";
			break;
		case ShopType.ePropShop:
			this.sprite.spriteName = "npc_001_mini";
			break;
		case ShopType.eEquipFurnace:
			this.sprite.spriteName = "npc_003_mini";
			break;
		case ShopType.eRuneStoneFurnace:
			this.sprite.spriteName = "npc_004_mini";
			break;
		case ShopType.eSkillShop:
			this.sprite.spriteName = "npc_005_mini";
			break;
		}
		// When GameData.IsAllGridBlocked() is true the shop does not update the surrounding grids.
		if (!GameData.IsAllGridBlocked())
		{
			this.UpdateGrids(false, false, false);
		}
	}

	public override void OnLeftClick()
	{
		switch (this.type)
		{
		case ShopType.eEquipShop:
			BackpackInit.Instance.Show(BackpackType.eEquipShop);
			return;
		case ShopType.ePropShop:
			BackpackInit.Instance.Show(BackpackType.ePropShop);
			return;
		// The equip furnace opens no screen; it only shows the unavailable toast for 1.5 seconds.
		case ShopType.eEquipFurnace:
			CommonTooltip.Instance.ShowToast(Localization.Get("gp_unavailable"), 1.5f);
			return;
		case ShopType.eRuneStoneFurnace:
			BackpackInit.Instance.Show(BackpackType.eFurnaceRuneStone);
			return;
		case ShopType.eSkillShop:
			BackpackInit.Instance.Show(BackpackType.eSkillShop);
			return;
		default:
			return;
		}
	}

	public override void OnRightClick()
	{
	}

	public override void OnCursorOn()
	{
		// Both furnace types get the hammer cursor; every other type gets the shop cursor.
		if (this.type == ShopType.eEquipFurnace || this.type == ShopType.eRuneStoneFurnace)
		{
			CustomCursor.Instance.Type = CustomCursorType.eHammer;
			return;
		}
		CustomCursor.Instance.Type = CustomCursorType.eShop;
	}

	public ShopType type;

	public UISprite sprite;
}
