// Stands in for UnityEngine.JsonUtility: Unity's field rules (public or [SerializeField], no properties, enums as ints) over System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Reads and writes JSON by the fields Engine.SerializedFields yields. Engine objects are
    /// written as an instanceID, arrays and Lists as JSON arrays, and objects nested past depth 10
    /// as empty objects. Reading also does what Unity's JsonUtility does not. A string given for an
    /// empty Object field that is not abstract, a component, a ScriptableObject or a GameObject
    /// becomes a new blank object of that name. While AssetFile is set, an inline object given for
    /// a ScriptableObject field becomes a new sub-asset that is filled and sent Awake and OnEnable.
    /// </summary>
    public static class JsonUtility
    {
        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            using (var ms = new MemoryStream())
            {
                using (var w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = prettyPrint, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                    WriteObject(w, obj, 0);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            if (typeof(Object).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            var obj = type.IsValueType ? Activator.CreateInstance(type) : New(type);
            return Populate(Parse(json), obj);
        }
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json)) return;
            if (objectToOverwrite == null) throw new ArgumentNullException(nameof(objectToOverwrite));
            Populate(Parse(json), objectToOverwrite);
        }

        static JsonElement Parse(string json)
        {
            try
            {
                using (var doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true }))
                {
                    if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
                    return doc.RootElement.Clone();
                }
            }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
        }

        static object New(Type t) =>
            t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);

        static void WriteObject(Utf8JsonWriter w, object obj, int depth)
        {
            w.WriteStartObject();
            foreach (var f in Engine.SerializedFields(obj.GetType()))
            {
                w.WritePropertyName(f.Name);
                WriteValue(w, f.FieldType, f.GetValue(obj), depth);
            }
            w.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter w, Type t, object v, int depth)
        {
            if (t == typeof(string)) { w.WriteStringValue((string)v ?? ""); return; }
            if (t.IsEnum) { w.WriteNumberValue(Convert.ToInt64(v)); return; }
            if (t == typeof(bool)) { w.WriteBooleanValue((bool)v); return; }
            if (t == typeof(float)) { w.WriteRawValue(((float)v).ToString("R", CultureInfo.InvariantCulture)); return; }
            if (t == typeof(double)) { w.WriteRawValue(((double)v).ToString("R", CultureInfo.InvariantCulture)); return; }
            if (t == typeof(char)) { w.WriteNumberValue((char)v); return; }
            if (t.IsPrimitive) { w.WriteRawValue(Convert.ToString(v, CultureInfo.InvariantCulture)); return; }
            if (typeof(Object).IsAssignableFrom(t))
            {
                w.WriteStartObject();
                w.WriteNumber("instanceID", (v as Object)?.GetInstanceID() ?? 0);
                w.WriteEndObject();
                return;
            }
            var et = ElementType(t);
            if (et != null)
            {
                w.WriteStartArray();
                if (v != null) foreach (var e in (IEnumerable)v) WriteValue(w, et, e, depth);
                w.WriteEndArray();
                return;
            }
            if (depth > 10) { w.WriteStartObject(); w.WriteEndObject(); return; }
            WriteObject(w, v ?? New(t), depth + 1);
        }

        static Type ElementType(Type t) =>
            t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;

        static object Populate(JsonElement e, object obj)
        {
            if (e.ValueKind != JsonValueKind.Object) return obj;
            foreach (var f in Engine.SerializedFields(obj.GetType()))
                if (e.TryGetProperty(f.Name, out var p) && p.ValueKind != JsonValueKind.Null)
                    f.SetValue(obj, Read(p, f.FieldType, f.GetValue(obj)));
            return obj;
        }

        static object Read(JsonElement e, Type t, object current)
        {
            if (t == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            if (t == typeof(bool)) return e.ValueKind == JsonValueKind.True || (e.ValueKind == JsonValueKind.Number && e.GetDouble() != 0);
            if (t.IsEnum) return Enum.ToObject(t, e.ValueKind == JsonValueKind.Number ? (long)e.GetDouble() : 0L);
            if (t.IsPrimitive)
            {
                double d = e.ValueKind == JsonValueKind.Number ? e.GetDouble()
                    : e.ValueKind == JsonValueKind.String && double.TryParse(e.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out var s) ? s
                    : e.ValueKind == JsonValueKind.True ? 1 : 0;
                if (t == typeof(float)) return (float)d;
                if (t == typeof(double)) return d;
                if (t == typeof(long) && e.ValueKind == JsonValueKind.Number && e.TryGetInt64(out var l)) return l;
                if (t == typeof(ulong) && e.ValueKind == JsonValueKind.Number && e.TryGetUInt64(out var ul)) return ul;
                return Convert.ChangeType(Math.Truncate(d), t, CultureInfo.InvariantCulture);
            }
            if (AssetFile && typeof(ScriptableObject).IsAssignableFrom(t) && e.ValueKind == JsonValueKind.Object) return SubAsset(e, t);
            // An asset's reference to a sprite, clip... given by name in data/: a blank placeholder of that name.
            if (typeof(Object).IsAssignableFrom(t))
                return current != null || e.ValueKind != JsonValueKind.String || t.IsAbstract || typeof(Component).IsAssignableFrom(t)
                    || typeof(ScriptableObject).IsAssignableFrom(t) || t == typeof(GameObject) ? current : Named((Object)New(t), e.GetString());
            var et = ElementType(t);
            if (et != null)
            {
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
                if (e.ValueKind == JsonValueKind.Array)
                    foreach (var item in e.EnumerateArray()) list.Add(item.ValueKind == JsonValueKind.Null ? Default(et) : Read(item, et, null));
                if (!t.IsArray) return list;
                var arr = Array.CreateInstance(et, list.Count);
                list.CopyTo(arr, 0);
                return arr;
            }
            return Populate(e, current ?? (t.IsValueType ? Activator.CreateInstance(t) : New(t)));
        }

        static Object Named(Object o, string name) { o.name = name; return o; }

        /// <summary>Set while Engine.Asset reads data/TypeName.json: there an asset's reference to another asset is written
        /// inline, its fields and "m_Script" naming its class when that is not the field's type, as Unity's asset files name it.</summary>
        [ThreadStatic] internal static bool AssetFile;

        /// <summary>
        /// The m_Script value is looked up as a full type name in every loaded assembly. A name
        /// that yields no subclass of the field's type throws ArgumentException.
        /// </summary>
        static ScriptableObject SubAsset(JsonElement e, Type t)
        {
            if (e.TryGetProperty("m_Script", out var script))
            {
                string name = script.GetString();
                t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(x => x != null && t.IsAssignableFrom(x))
                    ?? throw new ArgumentException("no " + t.Name + " class named " + name);
            }
            var so = Engine.NewScriptableObject(t);
            so.name = t.Name;
            Populate(e, so);
            Engine.FillSubAsset(so);
            Engine.CallMessage(so, "Awake");
            Engine.CallMessage(so, "OnEnable");
            return so;
        }

        static object Default(Type t) => t == typeof(string) ? "" : t.IsValueType ? Activator.CreateInstance(t) : ElementType(t) != null || typeof(Object).IsAssignableFrom(t) ? null : New(t);
    }
}
