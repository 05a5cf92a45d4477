/// <summary>
/// A special floor and how many of its things it places.
/// </summary>
public class SpecialSceneAttribute
{
    public int id;
    public SpecialSceneType type;
    public string name;
    public int maxNum;
}
