// Stand-in for UnityEngine.JsonUtility (Unity engine API), written from this project's calls.
// Unity's rules: public fields and [SerializeField] fields of [Serializable] classes/structs; no properties, no dictionaries.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static IEnumerable<FieldInfo> Fields(Type t)
        {
            var l = new List<FieldInfo>();
            for (; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
            {
                var own = new List<FieldInfo>();
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Supported(f.FieldType)) own.Add(f);
                l.InsertRange(0, own);
            }
            return l;
        }
        static bool Supported(Type t) =>
            t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsArray && t.GetArrayRank() == 1 ||
            t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ||
            !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t) && !t.IsInterface && (t.IsSerializable || t.Assembly == typeof(Object).Assembly);
        static Type ElemType(Type t) => t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];

        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            var ms = new MemoryStream();
            using (var w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = prettyPrint, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                WriteObject(w, obj);
            return Encoding.UTF8.GetString(ms.ToArray());
        }
        static void WriteObject(Utf8JsonWriter w, object o)
        {
            w.WriteStartObject();
            foreach (var f in Fields(o.GetType())) { w.WritePropertyName(f.Name); WriteValue(w, f.GetValue(o), f.FieldType); }
            w.WriteEndObject();
        }
        static void WriteValue(Utf8JsonWriter w, object v, Type t)
        {
            if (t == typeof(string)) { w.WriteStringValue((string)v ?? ""); return; }
            if (t == typeof(bool)) { w.WriteBooleanValue((bool)v); return; }
            if (t.IsEnum) { w.WriteNumberValue(Convert.ToInt64(v)); return; }
            if (t == typeof(float)) { w.WriteNumberValue((float)v); return; }
            if (t == typeof(double)) { w.WriteNumberValue((double)v); return; }
            if (t == typeof(char)) { w.WriteNumberValue((char)v); return; }
            if (t == typeof(ulong)) { w.WriteNumberValue((ulong)v); return; }
            if (t.IsPrimitive) { w.WriteNumberValue(Convert.ToInt64(v)); return; }
            if (typeof(Object).IsAssignableFrom(t)) { w.WriteStartObject(); w.WriteNumber("instanceID", v is Object uo && uo ? uo.GetInstanceID() : 0); w.WriteEndObject(); return; }
            if (t.IsArray || t.IsGenericType)
            {
                w.WriteStartArray();
                if (v != null) foreach (var x in (IEnumerable)v) WriteValue(w, x, ElemType(t));
                w.WriteEndArray();
                return;
            }
            // A null field of a class type is written as a new default instance, and nesting is
            // followed with no depth limit. A class holding a field of its own type therefore
            // recurses without end here, whereas Unity stops at a depth of ten and warns.
            if (v == null) v = New(t);
            WriteObject(w, v);
        }
        static object New(Type t) { try { return Activator.CreateInstance(t, true); } catch (MissingMethodException) { return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); } }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            // Any type is created here, Object subclasses included, whereas Unity's FromJson
            // throws for MonoBehaviour and ScriptableObject types, which need FromJsonOverwrite.
            var o = New(type);
            FromJsonOverwrite(json, ref o);
            return o;
        }
        public static void FromJsonOverwrite(string json, object objectToOverwrite) => FromJsonOverwrite(json, ref objectToOverwrite);
        static void FromJsonOverwrite(string json, ref object o)
        {
            using (var doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
                Fill(doc.RootElement, o);
            }
        }
        static void Fill(JsonElement e, object o)
        {
            foreach (var f in Fields(o.GetType()))
                if (e.TryGetProperty(f.Name, out var v)) { try { f.SetValue(o, Read(v, f.FieldType, f.GetValue(o))); } catch (FormatException) { } catch (InvalidOperationException) { } }
        }
        static object Read(JsonElement e, Type t, object current)
        {
            if (t == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.ValueKind == JsonValueKind.Null ? null : e.GetRawText();
            if (t == typeof(bool)) return e.ValueKind == JsonValueKind.True || e.ValueKind == JsonValueKind.Number && e.GetDouble() != 0;
            if (t.IsEnum) return Enum.ToObject(t, e.ValueKind == JsonValueKind.Number ? e.GetInt64() : 0);
            if (t.IsPrimitive)
            {
                if (e.ValueKind == JsonValueKind.String) return Convert.ChangeType(double.Parse(e.GetString(), CultureInfo.InvariantCulture), t, CultureInfo.InvariantCulture);
                if (e.ValueKind != JsonValueKind.Number) return Activator.CreateInstance(t);
                if (t == typeof(float) || t == typeof(double)) return Convert.ChangeType(e.GetDouble(), t, CultureInfo.InvariantCulture);
                return e.TryGetInt64(out var l) ? Convert.ChangeType(l, t, CultureInfo.InvariantCulture) : Convert.ChangeType(Math.Truncate(e.GetDouble()), t, CultureInfo.InvariantCulture);
            }
            if (typeof(Object).IsAssignableFrom(t)) return current;
            if (t.IsArray || t.IsGenericType)
            {
                var et = ElemType(t);
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
                if (e.ValueKind == JsonValueKind.Array) foreach (var x in e.EnumerateArray()) list.Add(Read(x, et, null));
                if (!t.IsArray) return list;
                var a = Array.CreateInstance(et, list.Count); list.CopyTo(a, 0); return a;
            }
            var o = current ?? New(t);
            if (e.ValueKind == JsonValueKind.Object) Fill(e, o);
            return o;
        }
    }
}
