// Stand-in for PixelCrushers.DialogueSystem.Response: a reply offered to the player, leading to its entry.
namespace PixelCrushers.DialogueSystem
{
    public class Response
    {
        public string text;
        public DialogueEntry destinationEntry;

        public Response(string text, DialogueEntry destinationEntry)
        {
            this.text = text;
            this.destinationEntry = destinationEntry;
        }
    }
}
