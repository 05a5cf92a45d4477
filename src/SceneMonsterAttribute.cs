/// <summary>
/// How many monsters a floor starts with.
/// </summary>
public class SceneMonsterAttribute
{
    public int floor;
    public int minAppear;
}
