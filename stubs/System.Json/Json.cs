// Stand-in for System.Json (JsonValue, JsonObject, JsonArray, JsonPrimitive), which NuGet does
// not serve: the parsing is handed on to System.Text.Json.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace System.Json
{
    /// <summary>
    /// Output goes only through ToString here; real System.Json's JsonValue also has Save methods
    /// that write to a Stream or a TextWriter.
    /// </summary>
    public enum JsonType { String, Number, Object, Array, Boolean }

    public abstract class JsonValue
    {
        public abstract JsonType JsonType { get; }
        public virtual int Count => throw new InvalidOperationException("not a collection");
        public virtual JsonValue this[string key] { get => throw new InvalidOperationException("not an object"); set => throw new InvalidOperationException("not an object"); }
        public virtual JsonValue this[int index] { get => throw new InvalidOperationException("not an array"); set => throw new InvalidOperationException("not an array"); }
        public virtual bool ContainsKey(string key) => throw new InvalidOperationException("not an object");

        public static JsonValue Load(Stream stream) { using (var r = new StreamReader(stream)) return Parse(r.ReadToEnd()); }
        public static JsonValue Load(TextReader reader) => Parse(reader.ReadToEnd());
        public static JsonValue Parse(string text) { using (var doc = JsonDocument.Parse(text)) return From(doc.RootElement); }

        static JsonValue From(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: return new JsonObject(e.EnumerateObject().Select(p => new KeyValuePair<string, JsonValue>(p.Name, From(p.Value))));
                case JsonValueKind.Array: return new JsonArray(e.EnumerateArray().Select(From));
                case JsonValueKind.String: return new JsonPrimitive(e.GetString());
                case JsonValueKind.Number: return new JsonPrimitive(e.GetDouble());
                case JsonValueKind.True: return new JsonPrimitive(true);
                case JsonValueKind.False: return new JsonPrimitive(false);
                default: return null;
            }
        }

        internal abstract void Write(Utf8JsonWriter w);
        public override string ToString()
        {
            using (var ms = new MemoryStream())
            {
                using (var w = new Utf8JsonWriter(ms)) Write(w);
                return Text.Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        static JsonPrimitive P(JsonValue v) => v as JsonPrimitive ?? throw new InvalidCastException("not a primitive");
        public static implicit operator string(JsonValue v) => v == null ? null : P(v).Value is string s ? s : Convert.ToString(P(v).Value, CultureInfo.InvariantCulture);
        public static implicit operator double(JsonValue v) => Convert.ToDouble(P(v).Value, CultureInfo.InvariantCulture);
        public static implicit operator float(JsonValue v) => Convert.ToSingle(P(v).Value, CultureInfo.InvariantCulture);
        public static implicit operator int(JsonValue v) => Convert.ToInt32(P(v).Value, CultureInfo.InvariantCulture);
        public static implicit operator long(JsonValue v) => Convert.ToInt64(P(v).Value, CultureInfo.InvariantCulture);
        public static implicit operator bool(JsonValue v) => Convert.ToBoolean(P(v).Value, CultureInfo.InvariantCulture);
        public static implicit operator JsonValue(string v) => new JsonPrimitive(v);
        public static implicit operator JsonValue(double v) => new JsonPrimitive(v);
        public static implicit operator JsonValue(bool v) => new JsonPrimitive(v);
    }

    public class JsonPrimitive : JsonValue
    {
        internal readonly object Value;
        public JsonPrimitive(string v) { Value = v; }
        public JsonPrimitive(double v) { Value = v; }
        /// <summary>
        /// Keeps an int as a double; real System.Json's JsonPrimitive has constructors for many
        /// more types, among them long, decimal, char and DateTime.
        /// </summary>
        public JsonPrimitive(int v) { Value = (double)v; }
        public JsonPrimitive(bool v) { Value = v; }
        public override JsonType JsonType => Value is string ? JsonType.String : Value is bool ? JsonType.Boolean : JsonType.Number;
        internal override void Write(Utf8JsonWriter w)
        {
            if (Value is string s) w.WriteStringValue(s);
            else if (Value is bool b) w.WriteBooleanValue(b);
            else w.WriteNumberValue((double)Value);
        }
    }

    /// <summary>
    /// Only the indexer, Add, ContainsKey and enumeration in insertion order are provided; real
    /// System.Json's JsonObject is a full IDictionary&lt;string, JsonValue&gt; with Remove,
    /// TryGetValue, Keys and Values.
    /// </summary>
    public class JsonObject : JsonValue, IEnumerable<KeyValuePair<string, JsonValue>>
    {
        readonly Dictionary<string, JsonValue> map = new Dictionary<string, JsonValue>();
        readonly List<string> order = new List<string>();
        public JsonObject(params KeyValuePair<string, JsonValue>[] items) : this((IEnumerable<KeyValuePair<string, JsonValue>>)items) { }
        public JsonObject(IEnumerable<KeyValuePair<string, JsonValue>> items) { foreach (var kv in items) this[kv.Key] = kv.Value; }
        public override JsonType JsonType => JsonType.Object;
        public override int Count => map.Count;
        public override JsonValue this[string key]
        {
            get => map[key];
            set { if (!map.ContainsKey(key)) order.Add(key); map[key] = value; }
        }
        public override bool ContainsKey(string key) => map.ContainsKey(key);
        public void Add(string key, JsonValue value) => this[key] = value;
        public IEnumerator<KeyValuePair<string, JsonValue>> GetEnumerator() => order.Select(k => new KeyValuePair<string, JsonValue>(k, map[k])).GetEnumerator();
        Collections.IEnumerator Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        internal override void Write(Utf8JsonWriter w)
        {
            w.WriteStartObject();
            foreach (var k in order) { w.WritePropertyName(k); if (map[k] == null) w.WriteNullValue(); else map[k].Write(w); }
            w.WriteEndObject();
        }
    }

    /// <summary>
    /// Only the indexer, Add and enumeration are provided; real System.Json's JsonArray is a full
    /// IList&lt;JsonValue&gt; with Insert, Remove, IndexOf and Clear.
    /// </summary>
    public class JsonArray : JsonValue, IEnumerable<JsonValue>
    {
        readonly List<JsonValue> items;
        public JsonArray(params JsonValue[] items) { this.items = new List<JsonValue>(items); }
        public JsonArray(IEnumerable<JsonValue> items) { this.items = new List<JsonValue>(items); }
        public override JsonType JsonType => JsonType.Array;
        public override int Count => items.Count;
        public override JsonValue this[int index] { get => items[index]; set => items[index] = value; }
        public void Add(JsonValue v) => items.Add(v);
        public IEnumerator<JsonValue> GetEnumerator() => items.GetEnumerator();
        Collections.IEnumerator Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        internal override void Write(Utf8JsonWriter w)
        {
            w.WriteStartArray();
            foreach (var v in items) { if (v == null) w.WriteNullValue(); else v.Write(w); }
            w.WriteEndArray();
        }
    }
}
