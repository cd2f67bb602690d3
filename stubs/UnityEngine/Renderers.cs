// Stand-in for UnityEngine (Unity engine API), written from this project's calls: scene components that hold their values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Screen space: pixels of the 750x1334 screen; world units map one-to-one with an orthographic size of half the height.
    public class Camera : Behaviour
    {
        static readonly List<Camera> s_all = new List<Camera>();
        public Camera() { lock (s_all) s_all.Add(this); }
        public static Camera main
        {
            get
            {
                lock (s_all)
                {
                    s_all.RemoveAll(c => (object)c == null || c.m_destroyed);
                    // The newest of the enabled cameras tagged MainCamera: a scene loaded on top brings its own.
                    for (int i = s_all.Count - 1; i >= 0; i--) if (s_all[i].isActiveAndEnabled && s_all[i].CompareTag("MainCamera")) return s_all[i];
                }
                return null;
            }
        }
        public static Camera current => main;
        public static Camera[] allCameras { get { lock (s_all) return s_all.FindAll(c => c && c.isActiveAndEnabled).ToArray(); } }
        public static int allCamerasCount => allCameras.Length;
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0);
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public Rect pixelRect { get => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); set => rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
        public int pixelWidth => (int)pixelRect.width;
        public int pixelHeight => (int)pixelRect.height;
        float m_aspect = -1;
        public float aspect { get => m_aspect > 0 ? m_aspect : pixelRect.height == 0 ? 1 : pixelRect.width / pixelRect.height; set => m_aspect = value; }
        public void ResetAspect() => m_aspect = -1;
        public RenderTexture targetTexture { get; set; }
        public bool useOcclusionCulling { get; set; } = true;
        public bool allowHDR { get; set; }
        public bool allowMSAA { get; set; }
        public DepthTextureMode depthTextureMode { get; set; }
        public Matrix4x4 worldToCameraMatrix => transform.worldToLocalMatrix;
        /// <summary>
        /// Render draws nothing here. In Unity it renders the camera's view, into targetTexture
        /// when one is set.
        /// </summary>
        public void Render() { }
        public void ResetProjectionMatrix() { }

        float UnitsPerPixel(float dist) => orthographic ? orthographicSize * 2 / pixelRect.height
            : 2 * dist * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) / pixelRect.height;
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var l = transform.InverseTransformPoint(p); var u = UnitsPerPixel(l.z);
            if (u == 0) u = 1;
            var r = pixelRect;
            return new Vector3(r.x + r.width / 2 + l.x / u, r.y + r.height / 2 + l.y / u, l.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            var u = UnitsPerPixel(s.z); var r = pixelRect;
            return transform.TransformPoint(new Vector3((s.x - r.x - r.width / 2) * u, (s.y - r.y - r.height / 2) * u, s.z));
        }
        public Vector3 WorldToViewportPoint(Vector3 p) { var s = WorldToScreenPoint(p); var r = pixelRect; return new Vector3((s.x - r.x) / r.width, (s.y - r.y) / r.height, s.z); }
        public Vector3 ViewportToWorldPoint(Vector3 v) { var r = pixelRect; return ScreenToWorldPoint(new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z)); }
        public Vector3 ScreenToViewportPoint(Vector3 s) { var r = pixelRect; return new Vector3((s.x - r.x) / r.width, (s.y - r.y) / r.height, s.z); }
        public Vector3 ViewportToScreenPoint(Vector3 v) { var r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
        public Ray ScreenPointToRay(Vector3 s)
        {
            var near = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane));
            var far = ScreenToWorldPoint(new Vector3(s.x, s.y, farClipPlane));
            // A perspective ray starts at the camera's position here. Unity's ray starts on the
            // near clip plane, so origins differ by nearClipPlane along the view direction.
            return new Ray(orthographic ? near : transform.position, far - (orthographic ? near : transform.position));
        }
        public Ray ViewportPointToRay(Vector3 v) => ScreenPointToRay(ViewportToScreenPoint(v));
    }
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public float planeDistance { get; set; } = 100f;
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
        public bool pixelPerfect { get; set; }
        public bool overrideSorting { get; set; }
        public bool overridePixelPerfect { get; set; }
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int renderOrder => sortingOrder;
        public int targetDisplay { get; set; }
        public bool isRootCanvas { get { var p = transform.parent; return p == null || p.GetComponentInParent<Canvas>() == null; } }
        public Canvas rootCanvas { get { Canvas r = this; for (var t = transform.parent; t != null; t = t.parent) { var c = t.m_go.m_comps.Find(x => x is Canvas) as Canvas; if (c != null) r = c; } return r; } }
        public Rect pixelRect => new Rect(0, 0, Screen.width, Screen.height);
        public static event WillRenderCanvases willRenderCanvases;
        public delegate void WillRenderCanvases();
        public static void ForceUpdateCanvases() => willRenderCanvases?.Invoke();
    }

    public sealed class CanvasGroup : Behaviour, ICanvasRaycastFilter
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
        public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) => blocksRaycasts;
    }

    public sealed class CanvasRenderer : Component
    {
        Color m_color = Color.white;
        float m_alpha = 1f;
        public void SetColor(Color color) => m_color = color;
        public Color GetColor() => m_color;
        public void SetAlpha(float alpha) => m_alpha = alpha;
        public float GetAlpha() => m_alpha;
        public bool cull { get; set; }
        public int materialCount { get; set; }
        /// <summary>
        /// These setters, SetTexture, SetMesh and Clear drop their arguments and keep nothing to
        /// draw. Unity stores the materials, texture and mesh for rendering.
        /// </summary>
        public void SetMaterial(Material material, Texture texture) { }
        public void SetMaterial(Material material, int index) { }
        public void SetTexture(Texture texture) { }
        public void SetMesh(Mesh mesh) { }
        public void Clear() { }
        /// <summary>
        /// This stub never reports movement, so hasMoved is always false. Unity reports true when
        /// the renderer's transform has changed since the last frame.
        /// </summary>
        public bool hasMoved => false;
        public int absoluteDepth => 0;
    }

    public class Renderer : Component
    {
        Material[] m_materials = new Material[0];
        bool m_instanced;
        public bool enabled { get; set; } = true;
        public bool isVisible => enabled && m_go != null && m_go.activeInHierarchy;
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool receiveShadows { get; set; }
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; }
        /// <summary>
        /// The box is centred on the transform, and its size is the lossy scale, whatever is drawn.
        /// A scale of (2, 2, 2) gives a 2-unit cube. Unity computes bounds from the mesh or sprite.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
        public Material[] sharedMaterials { get => (Material[])m_materials.Clone(); set => m_materials = value == null ? new Material[0] : (Material[])value.Clone(); }
        public Material sharedMaterial { get => m_materials.Length > 0 ? m_materials[0] : null; set { if (m_materials.Length == 0) m_materials = new Material[1]; m_materials[0] = value; } }
        // The instance materials: copied once from the shared ones, as Unity does.
        public Material[] materials
        {
            get { if (!m_instanced) { m_instanced = true; for (int i = 0; i < m_materials.Length; i++) if (m_materials[i] != null) m_materials[i] = new Material(m_materials[i]); } return (Material[])m_materials.Clone(); }
            set { m_instanced = true; sharedMaterials = value; }
        }
        public Material material
        {
            get { if (m_materials.Length == 0) m_materials = new[] { new Material((Shader)null) { name = name } }; return materials[0]; }
            set { m_instanced = true; sharedMaterial = value; }
        }
    }
    public class MeshRenderer : Renderer { }
    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public Vector2 size { get; set; } = Vector2.one;
    }
    public sealed class LineRenderer : Renderer
    {
        Vector3[] m_pos = new Vector3[2];
        public int positionCount { get => m_pos.Length; set => Array.Resize(ref m_pos, Math.Max(0, value)); }
        public int numPositions { get => positionCount; set => positionCount = value; }
        public void SetVertexCount(int count) => positionCount = count;
        public void SetPosition(int index, Vector3 position) => m_pos[index] = position;
        public Vector3 GetPosition(int index) => m_pos[index];
        /// <summary>
        /// The line is resized to the array's length. Unity keeps positionCount and ignores entries
        /// at or beyond it, so with Unity the count must be set before this call.
        /// </summary>
        public void SetPositions(Vector3[] positions) { positionCount = positions.Length; Array.Copy(positions, m_pos, positions.Length); }
        public int GetPositions(Vector3[] positions) { Array.Copy(m_pos, positions, Math.Min(positions.Length, m_pos.Length)); return m_pos.Length; }
        public bool useWorldSpace { get; set; } = true;
        public bool loop { get; set; }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
    }
    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public bool emitting { get; set; } = true;
        public bool autodestruct { get; set; }
        public float minVertexDistance { get; set; } = 0.1f;
        /// <summary>
        /// A trail here never records points, so the count is always 0 and Clear has nothing to
        /// remove. Unity reports and clears the trail's points.
        /// </summary>
        public int positionCount => 0;
        public void Clear() { }
    }

    public struct Ray
    {
        Vector3 m_origin, m_dir;
        public Ray(Vector3 origin, Vector3 direction) { m_origin = origin; m_dir = direction.normalized; }
        public Vector3 origin { get => m_origin; set => m_origin = value; }
        public Vector3 direction { get => m_dir; set => m_dir = value.normalized; }
        public Vector3 GetPoint(float distance) => m_origin + m_dir * distance;
        public override string ToString() => $"Origin: {m_origin}, Dir: {m_dir}";
    }
}
namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
    public enum GraphicsDeviceType { OpenGL2 = 0, Direct3D9 = 1, Direct3D11 = 2, Null = 4, OpenGLES2 = 8, OpenGLES3 = 11, Metal = 16, OpenGLCore = 17, Direct3D12 = 18, Vulkan = 21 }
    public enum BlendMode { Zero, One, DstColor, SrcColor, OneMinusDstColor, SrcAlpha, OneMinusSrcColor, DstAlpha, OneMinusDstAlpha, SrcAlphaSaturate, OneMinusSrcAlpha }
    public enum CompareFunction { Disabled, Never, Less, Equal, LessEqual, Greater, NotEqual, GreaterEqual, Always }
    public enum StencilOp { Keep, Zero, Replace, IncrementSaturate, DecrementSaturate, Invert, IncrementWrap, DecrementWrap }
    public enum ColorWriteMask { Alpha = 1, Blue = 2, Green = 4, Red = 8, All = 15 }
}
