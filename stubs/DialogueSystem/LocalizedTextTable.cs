// Stand-in for PixelCrushers.DialogueSystem.LocalizedTextTable: translations by key; a missing key gives null.
using System.Collections.Generic;

namespace PixelCrushers.DialogueSystem
{
    public class LocalizedTextTable
    {
        public Dictionary<string, string> fields = new Dictionary<string, string>();

        public string this[string fieldName]
        {
            get
            {
                string value;
                return fields.TryGetValue(fieldName, out value) ? value : null;
            }
        }
    }
}
