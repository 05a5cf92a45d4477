// InteractivePool draws 1..2.
public enum TerrainType
{
    eUnknow,
    eChasm,
    eColumn
}
