// Stand-in for LitJson (no registry serves it): JsonData and JsonMapper.ToObject with the members the game
// calls; the parsing itself is handed to System.Text.Json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace LitJson
{
    public class JsonData
    {
        Dictionary<string, JsonData> m_object = null;
        List<JsonData> m_array = null;
        object m_value = null;

        public JsonData()
        {
        }

        // 키를 넣거나 읽으면 오브젝트가 된다
        Dictionary<string, JsonData> Object
        {
            get
            {
                // LitJson throws InvalidOperationException when a string key is used on a JsonData
                // that already holds an array or a plain value. This stub instead adds a
                // dictionary beside what the JsonData holds.
                if (m_object == null)
                    m_object = new Dictionary<string, JsonData>();
                return m_object;
            }
        }

        public JsonData this[string p_key]
        {
            get { return Object[p_key]; }
            set { Object[p_key] = value; }
        }

        public ICollection<string> Keys
        {
            get { return Object.Keys; }
        }

        public int Count
        {
            get
            {
                if (m_array != null)
                    return m_array.Count;
                if (m_object != null)
                    return m_object.Count;
                throw new InvalidOperationException("Instance of JsonData is not a dictionary or a list");
            }
        }

        public void Clear()
        {
            if (m_object != null)
                m_object.Clear();
            if (m_array != null)
                m_array.Clear();
        }

        public static explicit operator int(JsonData p_data)
        {
            if (p_data.m_value is int)
                return (int)p_data.m_value;
            throw new InvalidCastException("Instance of JsonData doesn't hold an int");
        }

        public override string ToString()
        {
            if (m_object != null)
                return "JsonData object";
            if (m_array != null)
                return "JsonData array";
            return Convert.ToString(m_value, CultureInfo.InvariantCulture) ?? string.Empty;
        }

        internal static JsonData From(JsonElement p_element)
        {
            JsonData data = new JsonData();
            switch (p_element.ValueKind)
            {
                case JsonValueKind.Object:
                    data.m_object = new Dictionary<string, JsonData>();
                    foreach (JsonProperty property in p_element.EnumerateObject())
                        data.m_object[property.Name] = From(property.Value);
                    break;
                case JsonValueKind.Array:
                    data.m_array = new List<JsonData>();
                    foreach (JsonElement item in p_element.EnumerateArray())
                        data.m_array.Add(From(item));
                    break;
                case JsonValueKind.String:
                    data.m_value = p_element.GetString();
                    break;
                case JsonValueKind.Number:
                    int int_value;
                    long long_value;
                    if (p_element.TryGetInt32(out int_value))
                        data.m_value = int_value;
                    else if (p_element.TryGetInt64(out long_value))
                        data.m_value = long_value;
                    else
                        data.m_value = p_element.GetDouble();
                    break;
                case JsonValueKind.True:
                case JsonValueKind.False:
                    data.m_value = p_element.GetBoolean();
                    break;
            }
            return data;
        }
    }

    public class JsonMapper
    {
        public static JsonData ToObject(string p_json)
        {
            // Malformed text throws System.Text.Json.JsonException here, whereas LitJson throws
            // its own LitJson.JsonException.
            using (JsonDocument document = JsonDocument.Parse(p_json))
            {
                return JsonData.From(document.RootElement);
            }
        }
    }
}
