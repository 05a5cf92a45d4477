// State of a fog mask: eMask hidden, eUnblock next to explored ground (clickable), eBlock held by a
// monster nearby, eFree opened. eUnknow marks "no saved state" in MaskGrid.preState.
public enum GridState
{
    eUnknow,
    eMask,
    eUnblock,
    eBlock,
    eFree
}
