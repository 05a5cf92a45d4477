// Rune stone grade; loops run over 1..3, from copper to gold.
public enum SceneStarType
{
    eUnknow,
    eCopper,
    eSilver,
    eGold
}
