// Small working replacement for LitJson, written from the game's calls; parses with System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace LitJson
{
    public class JsonData
    {
        private readonly Dictionary<string, JsonData> properties;
        private readonly List<JsonData> items;
        private readonly string text;
        private readonly bool isString;

        private JsonData(Dictionary<string, JsonData> properties, List<JsonData> items, string text, bool isString)
        {
            this.properties = properties;
            this.items = items;
            this.text = text;
            this.isString = isString;
        }

        public static implicit operator JsonData(string data) { return new JsonData(null, null, data, true); }

        public JsonData this[string prop_name]
        {
            get { return properties[prop_name]; }
            set { properties[prop_name] = value; }
        }

        public JsonData this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        /// <summary>A string's own text, a number's digits, or the JSON text of an object or array.</summary>
        public override string ToString() { return isString ? text : properties == null && items == null ? text : ToJson(); }

        internal string ToJson()
        {
            if (properties != null) return "{" + string.Join(",", properties.Select(p => JsonSerializer.Serialize(p.Key) + ":" + p.Value.ToJson())) + "}";
            if (items != null) return "[" + string.Join(",", items.Select(i => i.ToJson())) + "]";
            return isString ? JsonSerializer.Serialize(text) : text;
        }

        internal static JsonData From(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: return new JsonData(e.EnumerateObject().ToDictionary(p => p.Name, p => From(p.Value)), null, null, false);
                case JsonValueKind.Array: return new JsonData(null, e.EnumerateArray().Select(From).ToList(), null, false);
                case JsonValueKind.String: return e.GetString();
                default: return new JsonData(null, null, e.GetRawText(), false);
            }
        }
    }

    public static class JsonMapper
    {
        public static JsonData ToObject(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json)) return JsonData.From(doc.RootElement);
        }

        /// <summary>
        /// Objects other than JsonData go through System.Text.Json, which by default writes public
        /// properties but not fields; LitJson's mapper writes public fields as well.
        /// </summary>
        public static string ToJson(object obj) { return obj is JsonData d ? d.ToJson() : JsonSerializer.Serialize(obj); }
    }

    public class JsonWriter
    {
        private readonly StringBuilder sb;
        private readonly Stack<bool> first = new Stack<bool>();
        private bool afterName;

        public JsonWriter(StringBuilder sb) { this.sb = sb; }

        private void Value(string json)
        {
            if (!afterName && first.Count > 0)
            {
                if (!first.Pop()) sb.Append(',');
                first.Push(false);
            }
            afterName = false;
            sb.Append(json);
        }

        public void Write(string str) { Value(JsonSerializer.Serialize(str)); }
        public void WritePropertyName(string property_name) { Value(JsonSerializer.Serialize(property_name) + ":"); afterName = true; }
        public void WriteObjectStart() { Value("{"); first.Push(true); }
        /// <summary>
        /// Nothing checks that an object is open or that a value is in place; LitJson's writer
        /// throws a JsonException on calls out of order, while here they pass or fail on the stack.
        /// </summary>
        public void WriteObjectEnd() { first.Pop(); sb.Append('}'); }
        public void WriteArrayStart() { Value("["); first.Push(true); }
        public void WriteArrayEnd() { first.Pop(); sb.Append(']'); }
    }
}
