// Stand-in for UnityEngine (Unity engine API), written from this project's calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_kids = new List<Transform>();
        internal Vector3 m_pos;
        internal Quaternion m_rot = Quaternion.identity;
        internal Vector3 m_scale = Vector3.one;

        public bool hasChanged { get; set; }
        public Transform parent { get => m_parent; set => SetParent(value, true); }
        public Transform root { get { var t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
        public int childCount => m_kids.Count;
        // Inside a placeholder a child asked for by index is made blank (with those before it).
        public Transform GetChild(int index)
        {
            if (index >= m_kids.Count && index >= 0 && m_go.InPlaceholder)
                while (m_kids.Count <= index) Engine.NewChild(m_kids.Count.ToString(), this);
            return m_kids[index];
        }
        public IEnumerator GetEnumerator() => m_kids.ToArray().GetEnumerator();

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_parent) return;
            Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
            bool wasActive = m_go.activeInHierarchy;
            if (m_parent != null) m_parent.m_kids.Remove(this); else Engine.RemoveRoot(m_go);
            m_parent = p;
            if (p != null) p.m_kids.Add(this); else Engine.AddRoot(m_go);
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                var ps = p != null ? p.lossyScale : Vector3.one;
                m_scale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            hasChanged = true;
            Engine.HierarchyActiveChanged(m_go, wasActive);
        }
        static float Div(float a, float b) => b == 0 ? a : a / b;

        public int GetSiblingIndex() => m_parent != null ? m_parent.m_kids.IndexOf(this) : Engine.RootIndex(m_go);
        public void SetSiblingIndex(int index)
        {
            var l = m_parent != null ? m_parent.m_kids : null;
            if (l == null) { Engine.SetRootIndex(m_go, index); return; }
            l.Remove(this);
            l.Insert(Math.Max(0, Math.Min(index, l.Count)), this);
        }
        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        public void DetachChildren() { foreach (var k in m_kids.ToArray()) k.SetParent(null, true); }
        public bool IsChildOf(Transform p) { for (var t = this; t != null; t = t.m_parent) if (t == p) return true; return false; }

        public Transform Find(string n)
        {
            var t = this;
            if (n.Length == 0) return t;   // an empty path is the transform itself
            foreach (var part in n.Split('/'))
            {
                Transform hit = null;
                foreach (var k in t.m_kids) if (k.m_go.name == part) { hit = k; break; }
                if (hit == null)
                {
                    // Where Unity returns null, a missing part inside a placeholder is made blank
                    // and the walk goes on. This uses the placeholder state of the transform Find
                    // was called on and stops only where the current transform's m_only is set.
                    if (!m_go.InPlaceholder || t.m_go.m_only) return null;
                    hit = Engine.NewChild(part, t);
                }
                t = hit;
            }
            return t;
        }
        public Transform FindChild(string n) => Find(n);

        public virtual Vector3 localPosition { get => m_pos; set { m_pos = value; hasChanged = true; } }
        public Quaternion localRotation { get => m_rot; set { m_rot = value; hasChanged = true; } }
        public Vector3 localScale { get => m_scale; set { m_scale = value; hasChanged = true; } }
        public Vector3 localEulerAngles { get => m_rot.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 position
        {
            get => m_parent == null ? localPosition : m_parent.TransformPoint(localPosition);
            set => localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => m_parent == null ? m_rot : m_parent.rotation * m_rot;
            set => localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => m_parent == null ? m_scale : Vector3.Scale(m_parent.lossyScale, m_scale);
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
        public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }
        public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }

        /// <summary>
        /// Scales each axis by lossyScale before rotating, so a non-uniformly scaled parent under a
        /// rotated child gives no skew, where Unity's full matrix does. localToWorldMatrix below is
        /// built the same way.
        /// </summary>
        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var s = lossyScale; var v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }
        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;
        public Vector3 TransformVector(Vector3 v) => rotation * Vector3.Scale(lossyScale, v);
        public Vector3 InverseTransformVector(Vector3 v) { var s = lossyScale; var r = Quaternion.Inverse(rotation) * v; return new Vector3(Div(r.x, s.x), Div(r.y, s.y), Div(r.z, s.z)); }

        public void Translate(Vector3 t) => Translate(t, Space.Self);
        public void Translate(Vector3 t, Space relativeTo) => position += relativeTo == Space.World ? t : TransformDirection(t);
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Translate(Vector3 t, Transform relativeTo) => position += relativeTo != null ? relativeTo.TransformDirection(t) : t;
        public void Rotate(Vector3 euler) => Rotate(euler, Space.Self);
        public void Rotate(Vector3 euler, Space relativeTo)
        {
            var q = Quaternion.Euler(euler);
            if (relativeTo == Space.Self) localRotation = m_rot * q; else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public void Rotate(float x, float y, float z, Space relativeTo) => Rotate(new Vector3(x, y, z), relativeTo);
        public void Rotate(Vector3 axis, float angle) => Rotate(axis, angle, Space.Self);
        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            if (relativeTo == Space.Self) localRotation = m_rot * q; else rotation = q * rotation;
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
        public void LookAt(Vector3 worldPosition, Vector3 worldUp) { var d = worldPosition - position; if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp); }
        public void SetPositionAndRotation(Vector3 p, Quaternion r) { position = p; rotation = r; }
        /// <summary>
        /// Built from position, rotation and lossyScale alone, so worldToLocalMatrix is its inverse
        /// with the same lack of skew.
        /// </summary>
        public Matrix4x4 localToWorldMatrix => Matrix4x4.TRS(position, rotation, lossyScale);
        public Matrix4x4 worldToLocalMatrix => localToWorldMatrix.inverse;
    }

    public class RectTransform : Transform
    {
        public enum Edge { Left, Right, Top, Bottom }
        public enum Axis { Horizontal, Vertical }

        internal Vector2 m_anchorMin = new Vector2(0.5f, 0.5f), m_anchorMax = new Vector2(0.5f, 0.5f), m_pivot = new Vector2(0.5f, 0.5f);
        internal Vector2 m_anchored, m_size = new Vector2(100, 100);
        internal float m_z;

        public Vector2 anchorMin { get => m_anchorMin; set => m_anchorMin = value; }
        public Vector2 anchorMax { get => m_anchorMax; set => m_anchorMax = value; }
        public Vector2 pivot { get => m_pivot; set => m_pivot = value; }
        public Vector2 anchoredPosition { get => m_anchored; set { m_anchored = value; hasChanged = true; } }
        /// <summary>
        /// Unlike the anchoredPosition setter, this one leaves hasChanged as it was.
        /// </summary>
        public Vector3 anchoredPosition3D { get => new Vector3(m_anchored.x, m_anchored.y, m_z); set { m_anchored = value; m_z = value.z; } }
        public Vector2 sizeDelta { get => m_size; set => m_size = value; }

        Vector2 ParentSize() => m_parent is RectTransform p ? p.rect.size : Vector2.zero;
        Vector2 AnchorRef()
        {
            if (!(m_parent is RectTransform p)) return Vector2.zero;
            var r = p.rect; var a = m_anchorMin + Vector2.Scale(m_anchorMax - m_anchorMin, m_pivot);
            return new Vector2(r.x + r.width * a.x, r.y + r.height * a.y);
        }
        public override Vector3 localPosition
        {
            get { var a = AnchorRef(); return new Vector3(a.x + m_anchored.x, a.y + m_anchored.y, m_z); }
            set { var a = AnchorRef(); m_anchored = new Vector2(value.x - a.x, value.y - a.y); m_z = value.z; hasChanged = true; }
        }
        public Rect rect
        {
            get
            {
                var ps = ParentSize();
                var s = m_size + Vector2.Scale(m_anchorMax - m_anchorMin, ps);
                return new Rect(-m_pivot.x * s.x, -m_pivot.y * s.y, s.x, s.y);
            }
        }
        public Vector2 offsetMin
        {
            get => m_anchored - Vector2.Scale(m_size, m_pivot);
            // The corner moves while the opposite corner stays. For example, with pivot 0.5 and
            // size 100, raising offsetMin.x by 10 shrinks the size to 90 and moves
            // anchoredPosition.x by 5.
            set { var d = value - offsetMin; m_size -= d; m_anchored += Vector2.Scale(d, Vector2.one - m_pivot); }
        }
        public Vector2 offsetMax
        {
            get => m_anchored + Vector2.Scale(m_size, Vector2.one - m_pivot);
            set { var d = value - offsetMax; m_size += d; m_anchored += Vector2.Scale(d, m_pivot); }
        }
        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            var ps = ParentSize(); int i = (int)axis;
            // The size on that axis counts the parent's share between the anchors. For example,
            // with anchors 0 to 1 over a parent 400 wide, asking for 300 stores -100.
            var sd = m_size; sd[i] = size - ps[i] * (m_anchorMax[i] - m_anchorMin[i]); m_size = sd;
        }
        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            int axis = edge == Edge.Top || edge == Edge.Bottom ? 1 : 0;
            bool end = edge == Edge.Top || edge == Edge.Right;
            float a = end ? 1 : 0;
            var mn = m_anchorMin; mn[axis] = a; m_anchorMin = mn;
            var mx = m_anchorMax; mx[axis] = a; m_anchorMax = mx;
            var sd = m_size; sd[axis] = size; m_size = sd;
            // Anchors move to that parent edge and the pivot sets the offset. For example, Left
            // with inset 10, size 50 and pivot 0.5 gives anchoredPosition 35.
            var ap = m_anchored; ap[axis] = end ? -inset - size * (1 - m_pivot[axis]) : inset + size * m_pivot[axis]; m_anchored = ap;
        }
        public void GetLocalCorners(Vector3[] corners)
        {
            var r = rect;
            corners[0] = new Vector3(r.xMin, r.yMin); corners[1] = new Vector3(r.xMin, r.yMax);
            corners[2] = new Vector3(r.xMax, r.yMax); corners[3] = new Vector3(r.xMax, r.yMin);
        }
        public void GetWorldCorners(Vector3[] corners)
        {
            GetLocalCorners(corners);
            for (int i = 0; i < 4; i++) corners[i] = TransformPoint(corners[i]);
        }
        /// <summary>
        /// Does nothing here, since rect and localPosition are worked out again on every read.
        /// </summary>
        public void ForceUpdateRectTransforms() { }
    }
}
