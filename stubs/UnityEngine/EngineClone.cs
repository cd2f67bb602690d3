// Stand-in for UnityEngine: Instantiate (tree clone with serialized fields) and the placeholder rule.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Engine
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Assembly s_engine = typeof(Object).Assembly;

        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.m_go;
            if (src == null) return original.CloneAsset();
            var map = new Dictionary<Object, Object>();
            var g = CloneTree(src, map);
            g.name = src.name + "(Clone)";
            if (src.InPlaceholder) g.m_placeholder = true;
            foreach (var kv in map)
                if (kv.Key is Component sc && !(sc is Transform)) CopyFields(sc, kv.Value, map);
            var t = g.transform;
            Vector3 wp = src.transform.position; Quaternion wr = src.transform.rotation;
            if (parent != null) { t.m_parent = parent; parent.m_kids.Add(t); } else AddRoot(g);
            if (pos.HasValue) { t.position = pos.Value; t.rotation = rot.Value; }
            else if (worldStays) { t.position = wp; t.rotation = wr; }
            if (g.InPlaceholder) g.Walk(true, c => { if (!(c is Transform)) FillFields(c); return false; });
            if (g.activeInHierarchy) Activate(g);
            return original is GameObject ? g : map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var st = src.transform;
            var g = new GameObject(src.name, st is RectTransform, true)
            { m_active = src.m_active, tag = src.tag, layer = src.layer, m_placeholder = src.m_placeholder, m_only = src.m_only, hideFlags = src.hideFlags };
            var t = g.transform;
            map[src] = g; map[st] = t;
            t.m_pos = st.m_pos; t.m_rot = st.m_rot; t.m_scale = st.m_scale;
            if (st is RectTransform sr && t is RectTransform tr)
            {
                tr.m_anchorMin = sr.m_anchorMin; tr.m_anchorMax = sr.m_anchorMax; tr.m_pivot = sr.m_pivot;
                tr.m_anchored = sr.m_anchored; tr.m_size = sr.m_size; tr.m_z = sr.m_z;
            }
            for (int i = 1; i < src.m_comps.Count; i++)
            {
                var sc = src.m_comps[i];
                var c = Create(sc.GetType());
                c.m_go = g;
                if (sc is Behaviour sb) ((Behaviour)c).m_enabled = sb.m_enabled;
                g.m_comps.Add(c);
                map[sc] = c;
            }
            foreach (var k in st.m_kids)
            {
                var kg = CloneTree(k.m_go, map);
                kg.transform.m_parent = t;
                t.m_kids.Add(kg.transform);
            }
            return g;
        }

        static bool Serialized(FieldInfo f) =>
            !f.IsStatic && !f.IsNotSerialized && !f.IsInitOnly && !f.IsLiteral && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));

        static bool UnitySerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && UnitySerializable(t.GetElementType());
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && UnitySerializable(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsPointer) return false;
            if (t.Assembly == s_engine) return true;
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            return t.IsSerializable;
        }

        // Copies the fields a prefab would carry: an engine component's own state, or a script's serialized fields.
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
        {
            for (var t = src.GetType(); t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                bool engine = t.Assembly == s_engine;
                foreach (var f in t.GetFields(Fields))
                {
                    if (f.IsStatic || f.IsLiteral || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (!engine && (!Serialized(f) || !UnitySerializable(f.FieldType))) continue;
                    var v = f.GetValue(src);
                    if (v == null && !typeof(Object).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(string) && !engine) continue;
                    if (engine && !UnitySerializable(f.FieldType))
                    {
                        if (v is IEnumerable && !(v is string)) continue;   // an engine type's own collections stay its own
                        f.SetValue(dst, v);
                    }
                    else f.SetValue(dst, CopyValue(v, map, depth));
                }
            }
        }
        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case ValueType _: return v;
                // A cloned UnityEvent field gets a new empty event, so listeners set up on the
                // original are not copied, while Unity's Instantiate copies an event's persistent
                // listeners.
                case Events.UnityEventBase _: return Activator.CreateInstance(v.GetType(), true);
                case Array a:
                    {
                        var r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                        for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map, depth), i);
                        return r;
                    }
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    {
                        var r = (IList)Activator.CreateInstance(v.GetType());
                        foreach (var x in l) r.Add(CopyValue(x, map, depth));
                        return r;
                    }
            }
            if (depth > 8 || !UnitySerializable(v.GetType())) return v;
            object n;
            try { n = Activator.CreateInstance(v.GetType(), true); }
            catch (MissingMethodException) { n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(v.GetType()); }
            CopyFields(v, n, map, depth + 1);
            return n;
        }

        // Placeholder rule: a null serialized GameObject/Component field of a script gets a blank child named after the field.
        static void FillFields(Component c)
        {
            // Unity leaves a null serialized GameObject or Component field null, while here,
            // inside placeholder trees, such a field gets a blank child named after the field.
            if (s_fillDepth > 2 || c is Transform) return;
            s_fillDepth++;
            try
            {
                for (var t = c.GetType(); t != null && t.Assembly != s_engine; t = t.BaseType)
                    foreach (var f in t.GetFields(Fields))
                    {
                        if (!Serialized(f)) continue;
                        var ft = f.FieldType;
                        if (ft.IsArray && UnitySerializable(ft) && (f.GetValue(c) as Array)?.Length is null or 0) { FillArray(c, f); continue; }
                        if (ft.IsGenericType && UnitySerializable(ft) && f.GetValue(c) == null) { f.SetValue(c, Activator.CreateInstance(ft)); continue; }
                        bool isGo = ft == typeof(GameObject);
                        if (!CanFill(ft) || f.GetValue(c) is Object o && o) continue;
                        var kid = c.transform.Find(f.Name);
                        f.SetValue(c, isGo ? kid.m_go : (object)kid.m_go.GetComponent(ft));
                    }
            }
            finally { s_fillDepth--; }
        }
        static bool CanFill(Type t) => t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) && (CanAdd(t) || t == typeof(Transform));
        // A serialized array or list field is never null (Unity gives an empty one); "field=N" in the prefab list: N entries,
        // named field0, field1...: blank children for GameObjects/components, blank assets for other objects, new instances
        // of [Serializable] classes and structs, whose object fields are blank children too (named field0Member) and whose
        // plain members the list may set as "field0.Member=VALUE" (an enum's name or a number); elements of an abstract
        // component type (MaskableGraphic) stay null.
        static void FillArray(Component c, FieldInfo f)
        {
            var words = PrefabScripts.TryGetValue(PrefabPath(c.transform), out var ws) ? ws : new string[0];
            var word = Array.Find(words, w => w.StartsWith(f.Name + "="));
            var et = f.FieldType.GetElementType();
            var a = Array.CreateInstance(et, word == null ? 0 : int.Parse(word.Substring(f.Name.Length + 1)));
            for (int i = 0; i < a.Length; i++) a.SetValue(Entry(c.transform, f.Name + i, et, words), i);
            f.SetValue(c, a);
        }
        // A plain value written in the prefab list: an enum's name or a number.
        static object Plain(Type t, string v) => t.IsEnum ? Enum.Parse(t, v) : Convert.ChangeType(v, t, System.Globalization.CultureInfo.InvariantCulture);
        static object Entry(Transform t, string name, Type et, string[] words)
        {
            if (CanFill(et)) { var kid = t.Find(name); return et == typeof(GameObject) ? kid.m_go : (object)kid.m_go.GetComponent(et); }
            if (typeof(Object).IsAssignableFrom(et)) return typeof(Component).IsAssignableFrom(et) ? null : Placeholder(name, et);
            var o = Activator.CreateInstance(et, true);
            foreach (var m in et.GetFields(Fields))
            {
                if (!Serialized(m)) continue;
                var w = Array.Find(words, x => x.StartsWith(name + "." + m.Name + "="));
                var v = w?.Substring(w.IndexOf('=') + 1);
                if (v != null) m.SetValue(o, Plain(m.FieldType, v));
                else if (CanFill(m.FieldType)) m.SetValue(o, Entry(t, name + m.Name, m.FieldType, words));
            }
            return o;
        }
    }
}
