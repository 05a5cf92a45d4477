/// <summary>
/// Kinds of interactive element; eUnknow, the first, has value zero.
/// </summary>
public enum InteractiveElementType
{
    eUnknow,
    eHpRestore,
    eHpLose,
    eTerrain,
    eAuxiliary
}
