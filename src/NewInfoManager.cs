using UnityEngine;

/// <summary>
/// The "new" notice of the battle page; a new floor starts with it hidden.
/// </summary>
public class NewInfoManager : MonoBehaviour
{
	private static NewInfoManager mInstance;

	public UILabel infoLabel;

	void Awake()
	{
		mInstance = this;
	}

	public static void HideNewInfo()
	{
		if (mInstance != null)
		{
			mInstance.gameObject.SetActive(false);
		}
	}
}
