// Replacement for SimpleJSON's JSONObject, the JSON reader that the game uses: only the members that
// the game calls, parsing with System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONObject
    {
        readonly Dictionary<string, string> fields = new Dictionary<string, string>();

        public JSONObject(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                {
                    fields[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.GetRawText();
                }
            }
        }

        // Every field as a string: text as it is, other values as their JSON text.
        public Dictionary<string, string> ToDictionary()
        {
            return new Dictionary<string, string>(fields);
        }
    }
}
