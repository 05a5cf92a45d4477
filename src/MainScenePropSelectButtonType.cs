/// <summary>
/// A prop button of the main menu's prop panel: one on offer, or one of the chosen starting props.
/// </summary>
public enum MainScenePropSelectButtonType
{
	MainScenePropForSale,
	MainScenePropSelected
}
