// Stand-in for PixelCrushers.DialogueSystem.UnityGUI.GUIButton: a button of the dialogue panel; a click picks its response, or goes on.
namespace PixelCrushers.DialogueSystem.UnityGUI
{
    public class GUIButton : GUILabel
    {
        internal UnityDialogueUI target;
        /// <summary>The Response the button offers; none for the continue button.</summary>
        internal object data;

        void OnClick()
        {
            if (data != null) target.OnClick(data);
            else target.OnContinue();
        }
    }
}
