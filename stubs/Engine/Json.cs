// Stand-ins for the Boomlagoon JSON and MiniJSON libraries; both parse with System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Boomlagoon.JSON
{
    public enum JSONValueType
    {
        String,
        Number,
        Object,
        Array,
        Boolean,
        Null
    }

    public class JSONValue
    {
        public JSONValueType Type { get; private set; }
        public string Str { get; private set; }
        public double Number { get; private set; }
        public JSONObject Obj { get; private set; }
        public JSONArray Array { get; private set; }
        public bool Boolean { get; private set; }

        public JSONValue(string str) { Type = JSONValueType.String; Str = str; }
        public JSONValue(double number) { Type = JSONValueType.Number; Number = number; }
        public JSONValue(JSONObject obj) { Type = JSONValueType.Object; Obj = obj; }
        public JSONValue(JSONArray array) { Type = JSONValueType.Array; Array = array; }
        public JSONValue(bool boolean) { Type = JSONValueType.Boolean; Boolean = boolean; }
        JSONValue() { Type = JSONValueType.Null; }

        internal static JSONValue From(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.String: return new JSONValue(e.GetString());
                case JsonValueKind.Number: return new JSONValue(e.GetDouble());
                case JsonValueKind.Object: return new JSONValue(JSONObject.From(e));
                case JsonValueKind.Array:
                    JSONArray array = new JSONArray();
                    foreach (JsonElement item in e.EnumerateArray())
                        array.Add(From(item));
                    return new JSONValue(array);
                case JsonValueKind.True: return new JSONValue(true);
                case JsonValueKind.False: return new JSONValue(false);
                default: return new JSONValue();
            }
        }

        public override string ToString()
        {
            switch (Type)
            {
                case JSONValueType.String: return JsonSerializer.Serialize(Str);
                case JSONValueType.Number: return Number.ToString(System.Globalization.CultureInfo.InvariantCulture);
                case JSONValueType.Object: return Obj.ToString();
                case JSONValueType.Array: return Array.ToString();
                case JSONValueType.Boolean: return Boolean ? "true" : "false";
                default: return "null";
            }
        }
    }

    public class JSONArray : IEnumerable<JSONValue>
    {
        List<JSONValue> values = new List<JSONValue>();

        public void Add(JSONValue value) { values.Add(value); }
        public int Length { get { return values.Count; } }
        public JSONValue this[int index] { get { return values[index]; } }
        public IEnumerator<JSONValue> GetEnumerator() { return values.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public override string ToString() { return "[" + string.Join(",", values) + "]"; }
    }

    public class JSONObject : IEnumerable<KeyValuePair<string, JSONValue>>
    {
        Dictionary<string, JSONValue> values = new Dictionary<string, JSONValue>();

        public void Add(string key, JSONValue value) { values[key] = value; }
        public bool ContainsKey(string key) { return values.ContainsKey(key); }
        public JSONValue GetValue(string key) { return values.TryGetValue(key, out JSONValue v) ? v : null; }
        public JSONObject GetObject(string key) { return GetValue(key)?.Obj; }
        public JSONArray GetArray(string key) { return GetValue(key)?.Array; }
        public IEnumerator<KeyValuePair<string, JSONValue>> GetEnumerator() { return values.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        /// <summary>Null for text that is not a JSON object.</summary>
        public static JSONObject Parse(string jsonString)
        {
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(jsonString))
                    return doc.RootElement.ValueKind == JsonValueKind.Object ? From(doc.RootElement) : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        internal static JSONObject From(JsonElement e)
        {
            JSONObject obj = new JSONObject();
            foreach (JsonProperty p in e.EnumerateObject())
                obj.Add(p.Name, JSONValue.From(p.Value));
            return obj;
        }

        public override string ToString()
        {
            return "{" + string.Join(",", values.Select(kv => JsonSerializer.Serialize(kv.Key) + ":" + kv.Value)) + "}";
        }
    }
}

namespace MiniJSON
{
    public static class Json
    {
        /// <summary>Dictionary&lt;string, object&gt;, List&lt;object&gt;, long, double, string, bool or null; null for bad text.</summary>
        public static object Deserialize(string json)
        {
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json))
                    return From(doc.RootElement);
            }
            catch (Exception)
            {
                return null;
            }
        }

        static object From(JsonElement e)
        {
            switch (e.ValueKind)
            {
                // A repeated key makes ToDictionary throw, and the catch then turns the whole text
                // into null, unlike MiniJSON, which keeps the last value given for the key.
                case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => From(p.Value));
                case JsonValueKind.Array: return e.EnumerateArray().Select(From).ToList();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
