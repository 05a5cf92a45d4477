// Stand-in for System.Net.Json.JsonObjectCollection: a JSON object made of the values added to it.
using System.Collections.Generic;
using System.Text.Json;

namespace System.Net.Json
{
    public class JsonObjectCollection : JsonObject
    {
        readonly List<JsonObject> items = new List<JsonObject>();

        public void Add(JsonObject item)
        {
            items.Add(item);
        }

        internal override void WriteTo(Utf8JsonWriter writer)
        {
            writer.WriteStartObject();
            foreach (JsonObject item in items)
            {
                item.WriteTo(writer);
            }
            writer.WriteEndObject();
        }
    }
}
