/// <summary>
/// The collapse of the eDisappearing special floor, set up by SpecialSceneManager.
/// </summary>
public class DisappearingSpecialScene : DisappearinglScene
{
    public void SetSkillAttribute(SkillBaseAttribute attr)
    {
        SetSkillAttr(attr);
    }

    public void AddOwner(Actor actor)
    {
        SetOwner(actor);
    }
}
