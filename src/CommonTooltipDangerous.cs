using UnityEngine;

/// <summary>
/// The red screen edge shown while the hero's health is low; it pulses while active.
/// </summary>
public class CommonTooltipDangerous : MonoBehaviour
{
	public UISprite redSprite;
	public float period = 1f;

	void Update()
	{
		redSprite.alpha = 0.5f + 0.5f * Mathf.Sin(Time.time * 2f * Mathf.PI / period);
	}
}
