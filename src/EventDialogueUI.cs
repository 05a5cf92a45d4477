/*
 * A dialogue UI whose every override, from Awake and Start through subtitles, responses, alerts,
 * QTE indicators and portraits, calls straight through to the matching UnityDialogueUI method, so
 * it behaves exactly like the base class.
 */
using PixelCrushers.DialogueSystem;
using PixelCrushers.DialogueSystem.UnityGUI;
using UnityEngine;

/// <summary>
/// Adds no state of its own. Each override is a place to change one step of the dialogue UI, and
/// whatever replaces a base call takes over that step's behavior.
/// </summary>
class EventDialogueUI : UnityDialogueUI {
	
	public override void Start () {
		base.Start();
	}

	public override void Update () {
		base.Update();
	}
	
	public override void Close ()
	{
		base.Close();
	}
	
	public override void HideContinueButton (Subtitle subtitle)
	{
		base.HideContinueButton(subtitle);
	}
	
	public override void HideAlert ()
	{
		base.HideAlert();
	}

	public override void HideQTEIndicator (int index)
	{
		base.HideQTEIndicator(index);
	}
	
	public override void HideResponses ()
	{
		base.HideResponses();
	}
	
	public override void HideSubtitle (Subtitle subtitle)
	{
		base.HideSubtitle(subtitle);
	}
	
	public override void OnClick (object data)
	{
		base.OnClick(data);
	}
	
	public override void OnContinue ()
	{
		base.OnContinue();
	}
	
	public override void Open ()
	{
		base.Open();
	}
	
	public override void SetPCPortrait (Texture2D portraitTexture, string portraitName)
	{
		base.SetPCPortrait(portraitTexture, portraitName);
	}
	
	protected override void SetSubtitle (Subtitle subtitle, bool value)
	{
		base.SetSubtitle(subtitle, value);
	}
	
	public override void ShowAlert (string message, float duration)
	{
		base.ShowAlert(message, duration);
	}
	
	public override void ShowQTEIndicator (int index)
	{
		base.ShowQTEIndicator(index);
	}
	
	public override void ShowResponses (Subtitle subtitle, Response[] responses, float timeout)
	{
		base.ShowResponses(subtitle, responses, timeout);
	}
	
	public override void ShowSubtitle (Subtitle subtitle)
	{
		base.ShowSubtitle(subtitle);
	}

	public override void Awake ()
	{
		base.Awake();
	}
}
