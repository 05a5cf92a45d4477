/// <summary>
/// Which side of the pointer a tooltip opens on; the ballista uses the four sides (1 to 4) as its
/// firing direction.
/// </summary>
public enum ToolTipAlignType
{
	eUnKnown,
	eTop,
	eBottom,
	eLeft,
	eRight,
	eCenter
}
