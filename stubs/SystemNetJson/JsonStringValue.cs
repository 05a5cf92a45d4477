// Stand-in for System.Net.Json.JsonStringValue: a named JSON string.
using System.Text.Json;

namespace System.Net.Json
{
    public class JsonStringValue : JsonObject
    {
        public string Value { get; set; }

        public JsonStringValue(string name, string value)
        {
            Name = name;
            Value = value;
        }

        internal override void WriteTo(Utf8JsonWriter writer)
        {
            writer.WriteString(Name, Value);
        }
    }
}
