// Rune stone kind; loops and random picks run over 1..3.
public enum SceneStarSubType
{
    eUnknow,
    eTypeI,
    eTypeII,
    eTypeIII
}
