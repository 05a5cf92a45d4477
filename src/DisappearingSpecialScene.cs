/// <summary>
/// The collapse of the eDisappearing special floor, set up by SpecialSceneManager.
/// </summary>
public class DisappearingSpecialScene : DisappearinglScene
{
}
