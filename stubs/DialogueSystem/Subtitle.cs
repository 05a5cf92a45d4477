// Stand-in for PixelCrushers.DialogueSystem.Subtitle: the line being shown and who says it.
namespace PixelCrushers.DialogueSystem
{
    public class Subtitle
    {
        public string speakerName;
        public string text;
        public DialogueEntry dialogueEntry;

        public Subtitle(string speakerName, string text, DialogueEntry dialogueEntry)
        {
            this.speakerName = speakerName;
            this.text = text;
            this.dialogueEntry = dialogueEntry;
        }
    }
}
