// Stand-in for PixelCrushers.DialogueSystem.LocalizedTextTable: texts by field name, each in its languages; the indexer
// gives the text in the Dialogue System's language (its default text where it has none); a missing field gives null.
using System.Collections.Generic;

namespace PixelCrushers.DialogueSystem
{
    public class LocalizedTextTable
    {
        /// <summary>Field name -> its texts, as an entry of Dialogues.json holds them ("text", "zh-CHS" ...).</summary>
        public Dictionary<string, DialogueEntry> fields = new Dictionary<string, DialogueEntry>();

        public string this[string fieldName]
        {
            get
            {
                DialogueEntry field;
                return fields.TryGetValue(fieldName, out field) ? field.GetText(DialogueManager.language) : null;
            }
        }

        /// <summary>The table asset that a scene gives a label: a part of Dialogues.json ("actors"), a field an entry
        /// named by its actor.</summary>
        public static LocalizedTextTable Load(string part)
        {
            LocalizedTextTable table = new LocalizedTextTable();
            List<DialogueEntry> entries;
            if (DialogueManager.Conversations.TryGetValue(part, out entries))
            {
                foreach (DialogueEntry entry in entries) table.fields[entry.Actor] = entry;
            }
            return table;
        }
    }
}
