using UnityEngine;

/// <summary>
/// One scene of the run (the floor or a sub scene): its root object and its saved state.
/// </summary>
public class SceneInfo
{
    public SceneType type;
    public GameObject scene;
    public SceneStack stack;
}
