// Stand-in for PixelCrushers.DialogueSystem.UnityGUI.GUILabel: a label's text and its table of translations.
using UnityEngine;

namespace PixelCrushers.DialogueSystem.UnityGUI
{
    public class GUILabel : MonoBehaviour
    {
        public string text = string.Empty;
        public LocalizedTextTable localizedText = new LocalizedTextTable();
    }
}
