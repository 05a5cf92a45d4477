/// <summary>
/// The mouse cursor shapes.
/// </summary>
public enum CustomCursorType
{
	eNormal,
	eAttack,
	eMagicAttack,
	eHammer,
	eShop
}
