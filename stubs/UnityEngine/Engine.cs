// Stand-in for UnityEngine: the frame loop and object life cycle of the engine stand-in.
// API for the start and tests: Engine.Step(dt) runs one frame (real time for a person, a fixed step for tests);
// Engine.QuitRequested turns true after Application.Quit; Engine.Send(name, arg) calls a message
// (OnApplicationFocus, OnApplicationPause, OnApplicationQuit...) on every live MonoBehaviour;
// Engine.Roots() lists the scene roots (to print the screen); Engine.Reset() clears everything between tests;
// Engine.Placeholder(path, type) makes a blank asset. Input is fed through Input.mousePosition/SetMouseButton/PressKey.
// One frame: scene loads and async completions, Start, FixedUpdate, Update, Invoke timers,
// coroutines, LateUpdate, end-of-frame coroutines, then the deferred Destroy calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Engine
    {
        static readonly List<GameObject> s_roots = new List<GameObject>();
        static readonly List<MonoBehaviour> s_live = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<Inv> s_invokes = new List<Inv>();
        static readonly List<KeyValuePair<Object, float>> s_destroy = new List<KeyValuePair<Object, float>>();
        static readonly List<AsyncOperation> s_ops = new List<AsyncOperation>();
        static readonly HashSet<Object> s_dying = new HashSet<Object>();
        internal static float s_levelLoadTime;
        static int s_fillDepth;

        class Inv { public MonoBehaviour mb; public string name; public float at, rate; public bool dead; }

        public static bool QuitRequested => Application.s_quit;
        // Plug-ins stepped once a frame right after the MonoBehaviours' Update (DOTween's tweens).
        internal static event Action AfterUpdate;

        public static void Step(float dt)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = dt; Time.unscaledTime += dt; Time.realtimeSinceStartup += dt;
            // The step is taken as given, while Unity caps Time.deltaTime at
            // Time.maximumDeltaTime.
            Time.deltaTime = dt * Time.timeScale; Time.time += Time.deltaTime;

            AsyncOperation[] ops; lock (s_ops) ops = s_ops.ToArray();
            foreach (var op in ops)
            {
                if (!op.m_done && op.m_onActivate != null && op.allowSceneActivation) { Call(op.m_onActivate); op.m_done = true; }
                if (op.isDone && !op.m_fired) { op.m_fired = true; lock (s_ops) s_ops.Remove(op); var c = op.m_completed; if (c != null) Call(() => c(op)); }
            }

            s_live.RemoveAll(m => !m);
            var live = s_live.ToArray();
            foreach (var mb in live)
                if (mb && mb.m_live && !mb.m_started) { mb.m_started = true; CallStart(mb); }
            // FixedUpdate runs exactly once per Step whatever dt is, while Unity runs it zero or
            // more times a frame at Time.fixedDeltaTime steps.
            foreach (var mb in live) if (mb && mb.m_live && mb.m_started && mb.m_fixedUpdate != null) Call(mb.m_fixedUpdate);
            foreach (var mb in live) if (mb && mb.m_live && mb.m_started && mb.m_update != null) Call(mb.m_update);
            if (AfterUpdate != null) Call(AfterUpdate);

            foreach (var inv in s_invokes.ToArray())
            {
                if (inv.dead) continue;
                if (!inv.mb) { inv.dead = true; continue; }
                if (Time.time < inv.at) continue;
                if (inv.rate >= 0) inv.at += Math.Max(inv.rate, 0.001f); else inv.dead = true;
                var m = FindMethod(inv.mb.GetType(), inv.name, 0);
                if (m != null) Call(() => m.Invoke(inv.mb, null));
                else Debug.LogError("Trying to Invoke method: " + inv.mb.GetType().Name + "." + inv.name + " couldn't be called.");
            }
            s_invokes.RemoveAll(i => i.dead);

            RunCoroutines(false);
            foreach (var mb in live) if (mb && mb.m_live && mb.m_started && mb.m_lateUpdate != null) Call(mb.m_lateUpdate);
            RunCoroutines(true);

            Input.EndFrame();
            foreach (var d in s_destroy.ToArray())
                if (d.Value <= Time.time) { s_destroy.Remove(d); DestroyNow(d.Key); }
        }

        // Destroys every object and clears timers, coroutines and time (between tests).
        public static void Reset()
        {
            foreach (var r in Roots()) DestroyNow(r);
            s_roots.Clear(); s_live.Clear(); s_coroutines.Clear(); s_invokes.Clear(); s_destroy.Clear();
            lock (s_ops) s_ops.Clear();
            Time.time = Time.deltaTime = Time.unscaledTime = Time.unscaledDeltaTime = Time.realtimeSinceStartup = 0; Time.frameCount = 0; Time.timeScale = 1;
            s_levelLoadTime = 0; Application.s_quit = false;
        }

        // Calls a message on every live MonoBehaviour (OnApplicationFocus(bool), OnApplicationQuit()...).
        public static void Send(string message, object arg = null)
        {
            s_live.RemoveAll(m => !m);
            foreach (var mb in s_live.ToArray())
            {
                var m = FindMethod(mb.GetType(), message, arg == null ? 0 : 1);
                if (m != null) Call(() => m.Invoke(mb, arg == null ? null : new[] { arg }));
            }
        }

        // Root objects of the scene (for printing the screen).
        public static GameObject[] Roots() { s_roots.RemoveAll(g => !g); return s_roots.ToArray(); }

        internal static void Call(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(Unwrap(e)); }
        }
        internal static Exception Unwrap(Exception e) { while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException; return e; }

        // ---- methods by name --------------------------------------------------------------
        static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
        // argc < 0: any count of at most one argument.
        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            var key = type.AssemblyQualifiedName + ":" + name + ":" + argc;
            lock (s_methods)
            {
                if (s_methods.TryGetValue(key, out var r)) return r;
                for (var t = type; r == null && t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                    foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name != name || m.IsGenericMethodDefinition) continue;
                        int n = m.GetParameters().Length;
                        if (argc >= 0 ? n == argc : n <= 1) { r = m; if (argc >= 0 || n == 1) break; }
                    }
                s_methods[key] = r;
                return r;
            }
        }
        static Action Bind(MonoBehaviour mb, string name)
        {
            var m = FindMethod(mb.GetType(), name, 0);
            if (m == null) return null;
            if (m.ReturnType == typeof(void)) return (Action)Delegate.CreateDelegate(typeof(Action), mb, m);
            return () => { var r = m.Invoke(mb, null); if (r is IEnumerator e) mb.StartCoroutine(e); };
        }
        static void CallMessage(MonoBehaviour mb, string name) { var a = Bind(mb, name); if (a != null) Call(a); }
        static void CallStart(MonoBehaviour mb) => CallMessage(mb, "Start");

        // ---- life cycle ---------------------------------------------------------------------
        static void Awaken(MonoBehaviour mb)
        {
            if (mb.m_awoken) return;
            mb.m_awoken = true;
            s_live.Add(mb);
            mb.m_update = Bind(mb, "Update"); mb.m_lateUpdate = Bind(mb, "LateUpdate"); mb.m_fixedUpdate = Bind(mb, "FixedUpdate");
            CallMessage(mb, "Awake");
        }
        static void Enable(MonoBehaviour mb)
        {
            if (mb.m_live || !mb || !mb.m_enabled || !mb.m_go.activeInHierarchy) return;
            mb.m_live = true;
            CallMessage(mb, "OnEnable");
        }
        static void Disable(MonoBehaviour mb)
        {
            if (!mb.m_live) return;
            mb.m_live = false;
            CallMessage(mb, "OnDisable");
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b is Animator an) an.EnabledChanged();
            if (!(b is MonoBehaviour mb) || !mb || mb.m_go == null || !mb.m_go.activeInHierarchy) return;
            if (mb.m_enabled) { Awaken(mb); Enable(mb); } else Disable(mb);
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.m_active == value || go.m_destroyed) return;
            bool was = go.activeInHierarchy;
            go.m_active = value;
            HierarchyActiveChanged(go, was);
        }
        internal static void HierarchyActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was == now) return;
            if (now) Activate(go); else Deactivate(go);
        }
        static void Activate(GameObject go)
        {
            foreach (var c in go.m_comps.ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (c is MonoBehaviour mb && mb) { Awaken(mb); if (go.activeInHierarchy) Enable(mb); }
            }
            foreach (var k in go.transform.m_kids.ToArray()) if (k.m_go.m_active && go.activeInHierarchy) Activate(k.m_go);
        }
        static void Deactivate(GameObject go)
        {
            foreach (var c in go.m_comps.ToArray())
                if (c is MonoBehaviour mb && mb) { Disable(mb); StopAllCoroutines(mb); }
            foreach (var k in go.transform.m_kids.ToArray()) if (k.m_go.m_active) Deactivate(k.m_go);
        }

        internal static bool CanAdd(Type t) => typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters && t != typeof(Transform);

        internal static Component AddComponent(GameObject go, Type t)
        {
            if (!go) return null;
            if (t == typeof(Transform)) return go.transform;
            if (t == typeof(RectTransform)) return MakeRect(go);
            if (!CanAdd(t)) { Debug.LogError("AddComponent: cannot add " + t); return null; }
            foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var r in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (r != null && r != t && go.m_comps.Find(c => r.IsInstanceOfType(c)) == null) AddComponent(go, r);
            var comp = Create(t);
            comp.m_go = go;
            go.m_comps.Add(comp);
            if (go.InPlaceholder) FillFields(comp);
            if (comp is MonoBehaviour mb && go.activeInHierarchy) { Awaken(mb); Enable(mb); }
            return comp;
        }
        static Component Create(Type t)
        {
            try { return (Component)Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
            catch (TargetInvocationException e) { throw Unwrap(e); }
        }
        static RectTransform MakeRect(GameObject go)
        {
            if (go.transform is RectTransform rt) return rt;
            var old = go.transform;
            rt = new RectTransform { m_go = go, m_parent = old.m_parent, m_rot = old.m_rot, m_scale = old.m_scale };
            rt.m_anchored = old.m_pos; rt.m_z = old.m_pos.z;
            rt.m_kids.AddRange(old.m_kids);
            foreach (var k in rt.m_kids) k.m_parent = rt;
            if (old.m_parent != null) old.m_parent.m_kids[old.m_parent.m_kids.IndexOf(old)] = rt;
            go.m_comps[0] = rt;
            old.m_destroyed = true;
            return rt;
        }

        // A blank child (placeholder trees only).
        internal static Transform NewChild(string name, Transform parent)
        {
            var g = new GameObject(name, true, true);
            g.transform.m_parent = parent;
            parent.m_kids.Add(g.transform);
            // The children and scripts the prefab would carry on this child, by its path inside the prefab.
            MakeListed(g, PrefabPath(g.transform));
            return g.transform;
        }
        internal static string PrefabPath(Transform t)
        {
            var path = t.m_go.name.Replace("(Clone)", "");
            for (var p = t.m_parent; p != null; p = p.m_parent) path = p.m_go.name.Replace("(Clone)", "") + "/" + path;
            return path;
        }

        // The children listed under `path` (made blank, as the prefab held them), then its listed scripts;
        // the word "inactive" among them: the prefab held the object inactive; "field=N": a script's array field held N entries (see FillArray);
        // "only": the listed scripts and children are all it held (GetComponent and Find add no other).
        // A "*" in a listed path stands for any name (e.g. every dialog prefab "_D_*").
        // The prefab list's words for an object's own tag and transform, not a script's field.
        static readonly string[] s_ownWords = { "tag", "position", "rotation", "scale" };
        /// <summary>
        /// Unity has no such list, because its prefab asset already carries the children, scripts,
        /// tags, transforms and field values that are set here by matching the object's path
        /// against PrefabScripts.
        /// </summary>
        internal static void MakeListed(GameObject g, string path)
        {
            var at = path.Split('/');
            var scripts = new List<string>();
            foreach (var kv in new List<KeyValuePair<string, string[]>>(PrefabScripts))
            {
                var ks = kv.Key.Split('/');
                if (ks.Length < at.Length) continue;
                bool match = true;
                for (int i = 0; i < at.Length && match; i++)
                    match = ks[i] == at[i] || ks[i].Contains("*") && at[i].StartsWith(ks[i].Split('*')[0]) && at[i].EndsWith(ks[i].Split('*')[1]);
                if (!match) continue;
                if (ks.Length == at.Length) scripts.AddRange(kv.Value);
                else if (!ks[at.Length].Contains("*")) g.transform.Find(ks[at.Length]);
            }
            if (scripts.Contains("inactive")) SetActive(g, false);
            foreach (var script in scripts) if (script != "inactive" && script != "only" && !script.Contains("=")) g.GetComponent(script);
            // "position=X,Y,Z", "rotation=X,Y,Z" (Euler angles), "scale=X,Y,Z" (local) and "tag=NAME": the object's own, as the prefab held them;
            // "field=PATH": a listed script's object field holds the child at PATH (e.g. a ScrollRect's m_Content);
            // "field=VALUE": its plain field (a number or an enum's name) holds that value.
            foreach (var kv in scripts.FindAll(w => w.Contains("=")).ConvertAll(w => w.Split('=')))
            {
                if (kv[0] == "tag") { g.tag = kv[1]; continue; }
                if (Array.IndexOf(s_ownWords, kv[0]) >= 0)
                {
                    var v = Array.ConvertAll(kv[1].Split(','), x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture));
                    var v3 = new Vector3(v[0], v[1], v[2]);
                    if (kv[0] == "position") g.transform.localPosition = v3; else if (kv[0] == "rotation") g.transform.localEulerAngles = v3; else g.transform.localScale = v3;
                    continue;
                }
                foreach (var c in g.m_comps.ToArray())
                    for (var t = c.GetType(); t != null; t = t.BaseType)
                        if (t.GetField(kv[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is FieldInfo f)
                        {
                            if (f.FieldType.IsPrimitive || f.FieldType.IsEnum) { f.SetValue(c, Plain(f.FieldType, kv[1])); continue; }
                            if (int.TryParse(kv[1], out _)) continue;
                            var kid = g.transform.Find(kv[1]);
                            f.SetValue(c, f.FieldType == typeof(GameObject) ? kid.m_go : (object)kid.m_go.GetComponent(f.FieldType));
                        }
            }
            g.m_only = scripts.Contains("only");
        }

        // ---- scene roots --------------------------------------------------------------------
        internal static void AddRoot(GameObject g) { if (!g.m_asset && !s_roots.Contains(g)) s_roots.Add(g); }
        internal static void RemoveRoot(GameObject g) => s_roots.Remove(g);
        internal static int RootIndex(GameObject g) => s_roots.IndexOf(g);
        internal static void SetRootIndex(GameObject g, int i) { if (s_roots.Remove(g)) s_roots.Insert(Math.Max(0, Math.Min(i, s_roots.Count)), g); }

        internal static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go) go.transform.root.gameObject.m_dontDestroy = true;
        }

        internal static GameObject Find(string name)
        {
            if (name == null) return null;
            var roots = Roots();
            if (name.Contains("/"))
            {
                bool rooted = name.StartsWith("/");
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var r in roots)
                {
                    var cands = new List<GameObject>();
                    if (rooted) { if (r.name == parts[0]) cands.Add(r); }
                    else r.Walk(false, c => { if (c is Transform && c.m_go.name == parts[0]) cands.Add(c.m_go); return false; });
                    foreach (var g in cands)
                    {
                        if (!g.activeInHierarchy) continue;
                        if (parts.Length == 1) return g;
                        var t = g.transform.Find(parts[1]);
                        if (t != null && t.m_go.activeInHierarchy) return t.m_go;
                    }
                }
                return null;
            }
            GameObject hit = null;
            foreach (var r in roots) { r.Walk(false, c => { if (c is Transform && c.m_go.name == name) { hit = c.m_go; return true; } return false; }); if (hit) return hit; }
            return null;
        }
        internal static IEnumerable<Object> FindObjects(Type type)
        {
            var l = new List<Object>();
            foreach (var r in Roots())
                r.Walk(false, c =>
                {
                    if (c is Transform && type == typeof(GameObject)) l.Add(c.m_go);
                    else if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.m_enabled)) l.Add(c);
                    return false;
                });
            return l;
        }

        // ---- destroy ------------------------------------------------------------------------
        internal static void Destroy(Object obj, float t)
        {
            if (!obj) return;
            s_destroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
        internal static void DestroyNow(Object obj)
        {
            if (!obj || !s_dying.Add(obj)) return;
            try
            {
                if (obj is GameObject g)
                {
                    var t = g.transform;
                    if (g.activeInHierarchy) Deactivate(g);
                    DestroyTree(g);
                    if (t.m_parent != null) t.m_parent.m_kids.Remove(t); else s_roots.Remove(g);
                }
                else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted.");
                else if (obj is Component c)
                {
                    if (c is MonoBehaviour mb) { Disable(mb); StopAllCoroutines(mb); if (mb.m_awoken) CallMessage(mb, "OnDestroy"); }
                    c.m_go?.m_comps.Remove(c);
                    c.m_destroyed = true;
                }
                else obj.m_destroyed = true;
            }
            finally { s_dying.Remove(obj); }
        }
        static void DestroyTree(GameObject g)
        {
            foreach (var c in g.m_comps.ToArray())
                if (c is MonoBehaviour mb && mb.m_awoken && !mb.m_destroyed) { StopAllCoroutines(mb); CallMessage(mb, "OnDestroy"); }
            foreach (var k in g.transform.m_kids.ToArray()) DestroyTree(k.m_go);
            foreach (var c in g.m_comps) c.m_destroyed = true;
            g.m_destroyed = true;
        }

        // ---- coroutines ---------------------------------------------------------------------
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name = null)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!mb.m_go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_owner = mb, m_routine = routine, m_name = name };
            co.m_stack.Push(routine);
            s_coroutines.Add(co);
            Advance(co);
            return co;
        }
        static void Advance(Coroutine co)
        {
            while (!co.m_done)
            {
                var top = co.m_stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(Unwrap(e)); co.m_done = true; break; }
                if (co.m_done) break;
                if (!more)
                {
                    co.m_stack.Pop();
                    if (co.m_stack.Count == 0) co.m_done = true;
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator ie) { co.m_stack.Push(ie); continue; }
                co.m_wait = y;
                co.m_frame = Time.frameCount;
                if (y is WaitForSeconds w) co.m_until = Time.time + w.m_Seconds;
                break;
            }
        }
        static bool Ready(Coroutine co, bool endOfFrame)
        {
            if (co.m_wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || Time.frameCount <= co.m_frame) return false;
            switch (co.m_wait)
            {
                case WaitForSeconds _: return Time.time >= co.m_until;
                case Coroutine c: return c.m_done;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }
        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in s_coroutines.ToArray())
            {
                if (co.m_done || !co.m_owner) { co.m_done = true; continue; }
                if (Ready(co, endOfFrame)) Advance(co);
            }
            s_coroutines.RemoveAll(c => c.m_done);
        }
        internal static void StopCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            foreach (var co in s_coroutines) if (co.m_owner == (object)mb && co.m_routine == routine) co.m_done = true;
        }
        /// <summary>
        /// The mb argument is ignored, so any Coroutine handle is stopped, while Unity stops it
        /// only when this is called on the MonoBehaviour that started it.
        /// </summary>
        internal static void StopCoroutine(MonoBehaviour mb, Coroutine routine) { if (routine != null) routine.m_done = true; }
        internal static void StopCoroutine(MonoBehaviour mb, string name)
        {
            foreach (var co in s_coroutines) if (co.m_owner == (object)mb && co.m_name == name) co.m_done = true;
        }
        internal static void StopAllCoroutines(MonoBehaviour mb)
        {
            foreach (var co in s_coroutines) if (co.m_owner == (object)mb) co.m_done = true;
        }

        // ---- invoke -------------------------------------------------------------------------
        internal static void Invoke(MonoBehaviour mb, string name, float time, float rate) =>
            s_invokes.Add(new Inv { mb = mb, name = name, at = Time.time + time, rate = rate });
        internal static void CancelInvoke(MonoBehaviour mb, string name)
        {
            foreach (var i in s_invokes) if (i.mb == (object)mb && (name == null || i.name == name)) i.dead = true;
        }
        internal static bool IsInvoking(MonoBehaviour mb, string name) =>
            s_invokes.Exists(i => !i.dead && i.mb == (object)mb && (name == null || i.name == name));

        internal static void Track(AsyncOperation op) { lock (s_ops) s_ops.Add(op); }
    }
}
