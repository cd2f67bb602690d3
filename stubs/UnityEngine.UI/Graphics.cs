// Stand-in for UnityEngine.UI (Unity UI: graphics, meshes, masks, raycaster), written from this project's calls.
// Nothing is drawn: graphics hold their values; no mesh is built.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// UI graphics and controls keep their settings without drawing anything. A GraphicRaycaster
    /// walks its canvas's graphics from last to first and keeps those whose rect holds the point
    /// and whose own and parents' raycast filters (Mask, RectMask2D, Image) accept it. Text sizes
    /// are estimated from character counts, not from a font.
    /// </summary>
    public interface ICanvasElement { }
    public interface IClippable { }
    public interface IClipper { }
    public interface IMaskable { }
    public interface IMaterialModifier { }
    public interface IMeshModifier { }

    [RequireComponent(typeof(RectTransform), typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour, ICanvasElement
    {
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;
        [SerializeField] protected Material m_Material;
        protected bool useLegacyMeshGeneration { get; set; } = true;

        public virtual Color color { get => m_Color; set { if (m_Color == value) return; m_Color = value; SetVerticesDirty(); } }
        public virtual bool raycastTarget { get => m_RaycastTarget; set => m_RaycastTarget = value; }
        public virtual Material material { get => m_Material; set => m_Material = value; }
        public RectTransform rectTransform => transform as RectTransform;
        /// <summary>
        /// The body is empty here, so nothing is ever rebuilt; Unity's Graphic marks itself for a
        /// mesh rebuild on the next canvas update.
        /// </summary>
        public virtual void SetVerticesDirty() { }
        protected virtual void OnPopulateMesh(VertexHelper vh) => vh.Clear();

        // Hit unless a filter on the object or a parent (Mask, CanvasGroup, Image...) refuses the point.
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            if (!isActiveAndEnabled) return false;
            for (var t = transform; t != null; t = t.parent)
                foreach (var f in t.GetComponents<ICanvasRaycastFilter>())
                    if ((!(f is Behaviour b) || b.isActiveAndEnabled) && !f.IsRaycastLocationValid(sp, eventCamera)) return false;
            return true;
        }
        internal static bool Contains(RectTransform rt, Vector2 sp, Camera cam)
        {
            if (rt == null) return true;
            var world = cam != null ? cam.ScreenToWorldPoint(new Vector3(sp.x, sp.y, cam.WorldToScreenPoint(rt.position).z)) : new Vector3(sp.x, sp.y, rt.position.z);
            return rt.rect.Contains((Vector2)rt.InverseTransformPoint(world));
        }
    }

    public abstract class MaskableGraphic : Graphic, IClippable, IMaskable, IMaterialModifier { }

    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = "";
        [SerializeField] int m_FontSize = 14;
        [SerializeField] bool m_RichText = true;
        [SerializeField] TextAnchor m_Alignment;
        protected Text() { useLegacyMeshGeneration = false; }

        public virtual string text { get => m_Text; set { value = value ?? ""; if (m_Text == value) return; m_Text = value; SetVerticesDirty(); } }
        public int fontSize { get => m_FontSize; set => m_FontSize = value; }
        public bool supportRichText { get => m_RichText; set => m_RichText = value; }
        public TextAnchor alignment { get => m_Alignment; set => m_Alignment = value; }

        // Sizes are estimated: CJK and other wide characters take a full em, the rest half an em, rich-text tags none;
        // lines wrap at the rect's width.
        static readonly Regex s_tags = new Regex("</?(b|i|size|color|material|quad)(=[^>]*)?>");
        string[] Lines() => (m_RichText ? s_tags.Replace(m_Text, "") : m_Text).Split('\n');
        float Width(string line) { float w = 0; foreach (var c in line) w += c >= 0x1100 ? m_FontSize : m_FontSize * 0.5f; return w; }
        public virtual float preferredWidth { get { float w = 0; foreach (var l in Lines()) w = Math.Max(w, Width(l)); return w; } }
        public virtual float preferredHeight
        {
            get
            {
                float width = rectTransform != null ? rectTransform.rect.width : 0; int n = 0;
                foreach (var l in Lines()) n += width > 0 && Width(l) > width ? (int)Math.Ceiling(Width(l) / width) : 1;
                return n * m_FontSize;
            }
        }
        public override string ToString() => m_Text;
    }

    public class Image : MaskableGraphic, ICanvasRaycastFilter
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        [SerializeField] Sprite m_Sprite;
        [SerializeField] Type m_Type;
        [SerializeField] float m_FillAmount = 1f;
        protected Image() { useLegacyMeshGeneration = false; }

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Type type { get => m_Type; set => m_Type = value; }
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
        /// <summary>
        /// Always true in this stub; Unity's Image tests the sprite's alpha at the point when
        /// alphaHitTestMinimumThreshold is above zero.
        /// </summary>
        public virtual bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera) => true;
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;
        protected RawImage() { useLegacyMeshGeneration = false; }
        public Texture texture { get => m_Texture; set => m_Texture = value; }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    // Vertices kept as a triangle stream.
    public class VertexHelper : IDisposable
    {
        readonly List<UIVertex> m_Verts = new List<UIVertex>();
        public int currentVertCount => m_Verts.Count;
        public void Clear() => m_Verts.Clear();
        public void Dispose() => Clear();
        public void PopulateUIVertex(ref UIVertex vertex, int i) => vertex = m_Verts[i];
        public void AddUIVertexTriangleStream(List<UIVertex> verts) => m_Verts.AddRange(verts);
        public void GetUIVertexStream(List<UIVertex> stream) { stream.Clear(); stream.AddRange(m_Verts); }
    }

    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }
    /// <summary>
    /// Empty here, so no shadow or outline vertices are added; Unity's Shadow and Outline copy the
    /// mesh with an offset and colour.
    /// </summary>
    public class Shadow : BaseMeshEffect { public override void ModifyMesh(VertexHelper vh) { } }
    public class Outline : Shadow { }
    public class PositionAsUV1 : BaseMeshEffect { public override void ModifyMesh(VertexHelper vh) { } }

    // Masks refuse raycasts outside their rect.
    public class Mask : UIBehaviour, ICanvasRaycastFilter, IMaterialModifier
    {
        public virtual bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) => Graphic.Contains(transform as RectTransform, sp, eventCamera);
    }
    public class RectMask2D : UIBehaviour, IClipper, ICanvasRaycastFilter
    {
        public virtual bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) => Graphic.Contains(transform as RectTransform, sp, eventCamera);
    }

    // Hits are the raycast-target graphics of the canvas under the point, top-most (last in the hierarchy) first.
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            var canvas = GetComponent<Canvas>();
            var cam = canvas == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;
            var all = GetComponentsInChildren<Graphic>();
            for (int i = all.Length - 1; i >= 0; i--)
            {
                var g = all[i];
                if (g.raycastTarget && Graphic.Contains(g.rectTransform, eventData.position, cam) && g.Raycast(eventData.position, cam))
                    resultAppendList.Add(new RaycastResult { gameObject = g.gameObject, module = this, depth = i });
            }
        }
    }
}
