using UnityEngine;

/// <summary>
/// The faded overlay laid over the screen when the run ends; Begin fades it in.
/// </summary>
public class BackpackCameraFx : MonoBehaviour
{
	public UISprite mask;
	public float duration = 1f;

	public void Begin()
	{
		gameObject.SetActive(true);
		mask.alpha = 0f;
		StartCoroutine(FadeIn());
	}

	System.Collections.IEnumerator FadeIn()
	{
		while (mask.alpha < 1f)
		{
			mask.alpha = Mathf.Min(1f, mask.alpha + Time.deltaTime / duration);
			yield return null;
		}
	}
}
