// Stand-in for PixelCrushers.DialogueSystem.DialogueEntry: one line of a conversation read from Dialogues.json.
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace PixelCrushers.DialogueSystem
{
    public class DialogueEntry
    {
        public int Id { get; set; }
        /// <summary>The speaker's name; "NPC" is the conversant, "Player" the actor of the conversation.</summary>
        public string Actor { get; set; }
        public string Text { get; set; }
        /// <summary>Lua code run when the entry plays.</summary>
        public string Script { get; set; }
        /// <summary>Ids of the entries that may follow; two or more are offered as responses.</summary>
        public int[] Links { get; set; } = new int[0];
        /// <summary>Other fields: the text in another language, keyed by language code (e.g. "zh-CHS").</summary>
        [JsonExtensionData]
        public Dictionary<string, JsonElement> Fields { get; set; }

        public string GetText(string language)
        {
            JsonElement text;
            if (!string.IsNullOrEmpty(language) && Fields != null && Fields.TryGetValue(language, out text))
            {
                return text.GetString();
            }
            return Text;
        }
    }
}
