// Small working replacement for SimpleJSON, written from the game's calls; parses with System.Text.Json.
// Both ToString() and the string cast give a string node's own text.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
    public abstract class JSONNode
    {
        public virtual JSONNode this[string aKey] { get { return null; } set { } }
        public virtual JSONNode this[int aIndex] { get { return null; } set { } }
        public virtual int Count { get { return 0; } }
        public virtual JSONObject AsObject { get { return this as JSONObject; } }
        public virtual JSONArray AsArray { get { return this as JSONArray; } }

        public static implicit operator string(JSONNode d) { return d == null ? null : d.ToString(); }

        internal static JSONNode From(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var o = new JSONObject();
                    foreach (JsonProperty p in e.EnumerateObject()) o[p.Name] = From(p.Value);
                    return o;
                case JsonValueKind.Array:
                    var a = new JSONArray();
                    foreach (JsonElement i in e.EnumerateArray()) a.items.Add(From(i));
                    return a;
                case JsonValueKind.String: return new JSONString(e.GetString());
                // Numbers, true, false and null become string nodes of their raw text; SimpleJSON
                // gives them number, bool and null nodes.
                default: return new JSONString(e.GetRawText());
            }
        }
    }

    public class JSONObject : JSONNode
    {
        private readonly Dictionary<string, JSONNode> nodes = new Dictionary<string, JSONNode>();
        /// <summary>
        /// A missing key gives plain null, so a chained lookup throws; SimpleJSON returns a
        /// lazy-creator node that equals null.
        /// </summary>
        public override JSONNode this[string aKey] { get { return nodes.TryGetValue(aKey, out JSONNode n) ? n : null; } set { nodes[aKey] = value; } }
        public override int Count { get { return nodes.Count; } }
        public override string ToString() { return "{" + string.Join(",", nodes.Select(n => JsonSerializer.Serialize(n.Key) + ":" + n.Value)) + "}"; }
    }

    public class JSONArray : JSONNode
    {
        internal readonly List<JSONNode> items = new List<JSONNode>();
        public override JSONNode this[int aIndex] { get { return items[aIndex]; } set { items[aIndex] = value; } }
        public override int Count { get { return items.Count; } }
        public override string ToString() { return "[" + string.Join(",", items) + "]"; }
    }

    public class JSONString : JSONNode
    {
        private readonly string value;
        public JSONString(string value) { this.value = value; }
        public override string ToString() { return value; }
    }

    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            using (JsonDocument doc = JsonDocument.Parse(aJSON)) return JSONNode.From(doc.RootElement);
        }
    }
}
