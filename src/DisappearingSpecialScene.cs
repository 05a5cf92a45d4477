/// <summary>
/// The collapse of the eDisappearing special floor, set up by SpecialSceneManager.
/// </summary>
public class DisappearingSpecialScene : DisappearinglScene
{
    public void SetSkillAttribute(SkillBaseAttribute attr)
    {
        acc(attr);
    }

    public void AddOwner(Actor actor)
    {
        acc(actor);
    }
}
