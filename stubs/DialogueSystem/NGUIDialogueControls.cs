// Stand-in for PixelCrushers.DialogueSystem.NGUI.NGUIDialogueControls: the dialogue panel's tweens.
namespace PixelCrushers.DialogueSystem.NGUI
{
    public class NGUIDialogueControls
    {
        public TweenPosition positionTween;
        public TweenScale scaleTween;
    }
}
