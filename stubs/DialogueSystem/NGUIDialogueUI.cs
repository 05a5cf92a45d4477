// Stand-in for PixelCrushers.DialogueSystem.NGUI.NGUIDialogueUI: the dialogue UI shown with NGUI, whose panel tweens in from the speaker.
using PixelCrushers.DialogueSystem.UnityGUI;

namespace PixelCrushers.DialogueSystem.NGUI
{
    public class NGUIDialogueUI : UnityDialogueUI
    {
        public NGUIDialogueControls dialogue = new NGUIDialogueControls();

        /// <summary>Adds the panel's tweens (wired in the scene in the game), stopped until played.</summary>
        public override void Awake()
        {
            base.Awake();
            if (dialogue.positionTween == null)
            {
                dialogue.positionTween = gameObject.AddComponent<TweenPosition>();
                dialogue.positionTween.enabled = false;
            }
            if (dialogue.scaleTween == null)
            {
                dialogue.scaleTween = gameObject.AddComponent<TweenScale>();
                dialogue.scaleTween.enabled = false;
            }
        }
    }
}
