// Stand-in for UnityEngine (Unity engine API), written from this project's calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_comps = new List<Component>();
        internal bool m_active = true;
        internal bool m_placeholder;   // root of a blank stand-in tree (missing prefab/art)
        internal bool m_asset;         // loaded asset (prefab): not in the scene, no life cycle
        internal bool m_only;          // the prefab list gives all it holds ("only"): no script or child is added on request
        internal bool m_dontDestroy;
        string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, false) { Engine.AddRoot(this); }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool rect, bool noRoot)
        {
            this.name = name;
            var t = rect ? new RectTransform() : new Transform();
            t.m_go = this;
            m_comps.Add(t);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)m_comps[0];
        /// <summary>
        /// Any string is stored and compared here; Unity rejects a tag that is not defined in the
        /// project's tag list.
        /// </summary>
        public string tag { get => m_tag; set => m_tag = value; }
        public bool CompareTag(string tag) => m_tag == tag;
        public int layer { get; set; }
        public bool isStatic { get; set; }
        public bool activeSelf => m_active;
        public bool activeInHierarchy => !m_destroyed && ActiveChain && !transform.root.m_go.m_asset;
        internal bool ActiveChain { get { for (var t = transform; t != null; t = t.m_parent) if (!t.m_go.m_active) return false; return true; } }
        public bool active { get => activeInHierarchy; set => SetActive(value); }
        public void SetActive(bool value) => Engine.SetActive(this, value);
        /// <summary>
        /// Always the active scene here; Unity gives the scene the object belongs to, which differs
        /// when several scenes are loaded.
        /// </summary>
        public SceneManagement.Scene scene => SceneManagement.SceneManager.GetActiveScene();

        internal bool InPlaceholder
        {
            get { for (var t = transform; t != null; t = t.m_parent) if (t.m_go.m_placeholder) return true; return false; }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType) => Engine.AddComponent(this, componentType);

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (var c in m_comps) if (type.IsInstanceOfType(c)) return c;
            // Inside a placeholder tree not flagged m_only, a missing type is added and returned
            // when Engine.CanAdd allows it; Unity returns null.
            return InPlaceholder && !m_only && Engine.CanAdd(type) ? AddComponent(type) : null;
        }
        public Component GetComponent(string type)
        {
            foreach (var c in m_comps) if (c.GetType().Name == type || c.GetType().FullName == type) return c;
            if (!InPlaceholder) return null;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = asm.GetType(type, false);
                if (t != null && typeof(Component).IsAssignableFrom(t)) return GetComponent(t);
            }
            return null;
        }
        public bool TryGetComponent<T>(out T component)
        {
            foreach (var c in m_comps) if (c is T t) { component = t; return true; }
            component = default; return false;
        }
        public T[] GetComponents<T>() { var l = new List<T>(); GetComponents(l); return l.ToArray(); }
        public void GetComponents<T>(List<T> results) { results.Clear(); foreach (var c in m_comps) if (c is T t) results.Add(t); }
        public Component[] GetComponents(Type type) => m_comps.FindAll(c => type.IsInstanceOfType(c)).ToArray();

        internal void Walk(bool includeInactive, Func<Component, bool> visit)
        {
            if (!includeInactive && !ActiveChain) return;
            WalkInner(includeInactive, visit);
        }
        bool WalkInner(bool includeInactive, Func<Component, bool> visit)
        {
            if (!includeInactive && !m_active) return false;
            foreach (var c in m_comps.ToArray()) if (visit(c)) return true;
            foreach (var k in transform.m_kids.ToArray()) if (k.m_go.WalkInner(includeInactive, visit)) return true;
            return false;
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            Component r = null;
            Walk(includeInactive, c => { if (type.IsInstanceOfType(c)) { r = c; return true; } return false; });
            // As in GetComponent, a placeholder tree creates the missing component on this object
            // instead of returning null as Unity does.
            if (r == null && InPlaceholder && !m_only && Engine.CanAdd(type)) r = AddComponent(type);
            return r;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<T>(); GetComponentsInChildren(includeInactive, l); return l.ToArray(); }
        public void GetComponentsInChildren<T>(List<T> results) => GetComponentsInChildren(false, results);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            Walk(includeInactive, c => { if (c is T t) results.Add(t); return false; });
        }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var l = new List<Component>();
            Walk(includeInactive, c => { if (type.IsInstanceOfType(c)) l.Add(c); return false; });
            return l.ToArray();
        }
        public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));
        public Component GetComponentInParent(Type type)
        {
            for (var t = transform; t != null; t = t.m_parent)
                if (t.m_go.ActiveChain) foreach (var c in t.m_go.m_comps) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponentsInParent<T>(bool includeInactive = false) { var l = new List<T>(); GetComponentsInParent(includeInactive, l); return l.ToArray(); }
        public void GetComponentsInParent<T>(bool includeInactive, List<T> l)
        {
            l.Clear();
            for (var t = transform; t != null; t = t.m_parent)
                if (includeInactive || t.m_go.ActiveChain) foreach (var c in t.m_go.m_comps) if (c is T x) l.Add(x);
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool found = false;
            foreach (var c in m_comps.ToArray())
            {
                if (!(c is MonoBehaviour)) continue;
                var m = Engine.FindMethod(c.GetType(), methodName, value == null ? -1 : 1);
                if (m == null) continue;
                found = true;
                var ps = m.GetParameters();
                Engine.Call(() => m.Invoke(c, ps.Length == 0 ? null : new[] { value }));
            }
            if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // The options argument is ignored, so no error is logged when nothing receives the
            // message, unlike Unity under RequireReceiver.
            for (var t = transform; t != null; t = t.m_parent) t.m_go.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
        }
        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // Every level here passes DontRequireReceiver, so a broadcast that nothing handles
            // logs nothing.
            SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
            foreach (var k in transform.m_kids.ToArray()) if (k.m_go.m_active) k.m_go.BroadcastMessage(methodName, parameter, options);
        }

        public static GameObject Find(string name) => Engine.Find(name);
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) { var a = FindGameObjectsWithTag(tag); return a.Length > 0 ? a[0] : null; }
        /// <summary>
        /// An undefined tag gives an empty array here; Unity throws for a tag missing from the tag
        /// list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var l = new List<GameObject>();
            foreach (var r in Engine.Roots()) r.Walk(false, c => { if (c is Transform && c.m_go.m_tag == tag) l.Add(c.m_go); return false; });
            return l.ToArray();
        }
    }
}
