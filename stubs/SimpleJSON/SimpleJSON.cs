// Stand-in for SimpleJSON (Bunny83's JSON parser): JSON.Parse and reading nodes by key or index,
// built on System.Text.Json. A missing key or index reads as an empty node (0, "" and no children).
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        internal JsonElement element;
        internal bool exists;

        internal static JSONNode Wrap(JsonElement e, bool exists)
        {
            JSONNode n = exists && e.ValueKind == JsonValueKind.Array ? new JSONArray() : new JSONNode();
            n.element = e;
            n.exists = exists;
            return n;
        }

        public JSONNode this[string key]
        {
            get
            {
                if (exists && element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out JsonElement v)) return Wrap(v, true);
                return new JSONNode();
            }
        }

        public JSONNode this[int index]
        {
            get
            {
                if (exists && element.ValueKind == JsonValueKind.Array && index >= 0 && index < element.GetArrayLength()) return Wrap(element[index], true);
                return new JSONNode();
            }
        }

        public int Count
        {
            get
            {
                if (!exists) return 0;
                if (element.ValueKind == JsonValueKind.Array) return element.GetArrayLength();
                if (element.ValueKind == JsonValueKind.Object) { int n = 0; foreach (JsonProperty p in element.EnumerateObject()) n++; return n; }
                return 0;
            }
        }

        public string Value
        {
            get
            {
                if (!exists) return "";
                switch (element.ValueKind)
                {
                    case JsonValueKind.String: return element.GetString();
                    case JsonValueKind.Number: return element.GetRawText();
                    case JsonValueKind.True: return "true";
                    case JsonValueKind.False: return "false";
                    default: return "";
                }
            }
        }

        public int AsInt { get { return (int)AsFloat; } }

        public float AsFloat
        {
            get
            {
                float f;
                return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f;
            }
        }

        /// <summary>
        /// A node that is not an array gives a new empty JSONArray in this stub, unlike SimpleJSON,
        /// whose AsArray gives null.
        /// </summary>
        public JSONArray AsArray { get { return this as JSONArray ?? new JSONArray(); } }

        public IEnumerable<string> Keys
        {
            get
            {
                List<string> keys = new List<string>();
                if (exists && element.ValueKind == JsonValueKind.Object)
                    foreach (JsonProperty p in element.EnumerateObject()) keys.Add(p.Name);
                return keys;
            }
        }
    }

    public class JSONArray : JSONNode { }

    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            using (JsonDocument doc = JsonDocument.Parse(aJSON))
            {
                return JSONNode.Wrap(doc.RootElement.Clone(), true);
            }
        }
    }
}
