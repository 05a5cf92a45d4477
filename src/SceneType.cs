/// <summary>
/// Kind of scene: the main floor, a sub scene, or the tutorial.
/// </summary>
public enum SceneType
{
    eMain,
    eSubCommon,
    eSubArena,
    eSubCarnival,
    eTutorial
}
