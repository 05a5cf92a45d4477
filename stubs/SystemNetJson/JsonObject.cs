// Stand-in for System.Net.Json.JsonObject: a named JSON value whose ToString writes real JSON.
using System.IO;
using System.Text;
using System.Text.Json;

namespace System.Net.Json
{
    public abstract class JsonObject
    {
        public string Name { get; set; }

        internal abstract void WriteTo(Utf8JsonWriter writer);

        public override string ToString()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream))
                {
                    WriteTo(writer);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
