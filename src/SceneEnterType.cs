// eSceneEnterOnce: a scene entered once has no exit portal.
public enum SceneEnterType
{
    eSceneEnterNormal,
    eSceneEnterOnce
}
