// The value multiplies the monster kill score (MonsterBase), so it starts at 1.
public enum SceneMode
{
    eNormal = 1
}
