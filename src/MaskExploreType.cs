// What the fog overlay (MaskControl) shows on a cell.
public enum MaskExploreType
{
    eNone,
    eExplore,
    eOpen
}
