/// <summary>
/// Left click credits one saved plant to its linked task, if set, then destroys the plant.
/// </summary>
public class Plant : GridBase
{
	public override void OnLeftClick()
	{
		if (this.plantTask != null)
		{
			this.plantTask.SaveOnePlant();
		}
		NGUITools.Destroy(gameObject);
	}

	public override void OnRightClick()
	{
	}

	public RandomTaskPlant plantTask;
}
