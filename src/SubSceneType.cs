/// <summary>
/// Kinds of sub scene, numbered from eCommon as 0 to eTurnOver as 3.
/// </summary>
public enum SubSceneType
{
    eCommon,
    eArena,
    eCarnival,
    eTurnOver
}
