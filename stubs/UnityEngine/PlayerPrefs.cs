// Stand-in for UnityEngine.PlayerPrefs and JsonUtility (Unity engine). PlayerPrefs live in a file in
// Application.persistentDataPath, read at start and written on Save and on quit; JsonUtility writes
// public and [SerializeField] fields only and needs no constructor, as Unity's does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        /// <summary>Host hook: reads the saved prefs from Application.persistentDataPath.</summary>
        public static void Load()
        {
            values = File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string>();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void SetString(string key, string value) { values[key] = "s" + value; }
        public static void SetInt(string key, int value) { values[key] = "i" + value; }
        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            return values.TryGetValue(key, out string v) && v[0] == 's' ? v.Substring(1) : defaultValue;
        }

        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out string v) && v[0] == 'i' ? int.Parse(v.Substring(1)) : defaultValue;
        }
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj) { return obj == null ? "" : Write(obj).ToJsonString(); }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

        public static object FromJson(string json, Type type)
        {
            object obj = RuntimeHelpers.GetUninitializedObject(type);
            Fill(obj, JsonNode.Parse(json).AsObject());
            return obj;
        }

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            // This reflection call does not return private fields declared on base classes, so
            // their [SerializeField] fields are skipped here, while Unity serializes them.
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly)
                    yield return f;
            }
        }

        static JsonObject Write(object obj)
        {
            JsonObject o = new JsonObject();
            foreach (FieldInfo f in Fields(obj.GetType())) o[f.Name] = WriteValue(f.GetValue(obj));
            return o;
        }

        static JsonNode WriteValue(object v)
        {
            switch (v)
            {
                case null: return null;
                case string s: return JsonValue.Create(s);
                case bool b: return JsonValue.Create(b);
                case int i: return JsonValue.Create(i);
                case long l: return JsonValue.Create(l);
                case float f: return JsonValue.Create(f);
                case double d: return JsonValue.Create(d);
                case Enum e: return JsonValue.Create(Convert.ToInt32(e));
                case IList list:
                    JsonArray a = new JsonArray();
                    foreach (object item in list) a.Add(WriteValue(item));
                    return a;
                // Any other object is written field by field here, whereas Unity writes a nested
                // class only if it is marked [Serializable].
                default: return Write(v);
            }
        }

        static void Fill(object obj, JsonObject o)
        {
            foreach (FieldInfo f in Fields(obj.GetType()))
            {
                if (o.TryGetPropertyValue(f.Name, out JsonNode n)) f.SetValue(obj, ReadValue(n, f.FieldType));
            }
        }

        static object ReadValue(JsonNode n, Type t)
        {
            if (n == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t == typeof(string)) return n.GetValue<string>();
            if (t == typeof(bool)) return n.GetValue<bool>();
            if (t == typeof(int)) return n.GetValue<int>();
            if (t == typeof(long)) return n.GetValue<long>();
            if (t == typeof(float)) return n.GetValue<float>();
            if (t == typeof(double)) return n.GetValue<double>();
            if (t.IsEnum) return Enum.ToObject(t, n.GetValue<int>());
            if (t.IsArray)
            {
                JsonArray a = n.AsArray();
                Array arr = Array.CreateInstance(t.GetElementType(), a.Count);
                for (int i = 0; i < a.Count; i++) arr.SetValue(ReadValue(a[i], t.GetElementType()), i);
                return arr;
            }
            if (typeof(IList).IsAssignableFrom(t))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (JsonNode item in n.AsArray()) list.Add(ReadValue(item, t.GetGenericArguments()[0]));
                return list;
            }
            object obj = RuntimeHelpers.GetUninitializedObject(t);
            Fill(obj, n.AsObject());
            return obj;
        }
    }
}
