// Stand-in for UnityEngine (Unity engine API): engine types that the code only names (keep-alive lists, GetComponent<T>), one line each.
namespace UnityEngine
{
    public class UnityException : System.Exception { public UnityException() { } public UnityException(string message) : base(message) { } }
    public class MissingReferenceException : System.Exception { public MissingReferenceException() { } public MissingReferenceException(string message) : base(message) { } }
    public class MissingComponentException : System.Exception { public MissingComponentException(string message) : base(message) { } }
    public class UnassignedReferenceException : System.Exception { public UnassignedReferenceException(string message) : base(message) { } }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }
    public interface ICanvasRaycastFilter { bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera); }
    public interface ISerializationCallbackReceiver { void OnBeforeSerialize(); void OnAfterDeserialize(); }
    public class BillboardAsset : Object { }
    public class ComputeShader : Object { }
    public class Flare : Object { }
    public class LightProbes : Object { }
    public sealed class LightmapSettings : Object { }
    public sealed class RenderSettings : Object { }
    /// <summary>
    /// The quality level is fixed in this stub. GetQualityLevel always returns 0 and
    /// SetQualityLevel ignores its index, unlike Unity, where setting a level changes the value
    /// that later reads return.
    /// </summary>
    public sealed class QualitySettings : Object { public static int vSyncCount { get; set; } public static int antiAliasing { get; set; } public static int GetQualityLevel() => 0; public static void SetQualityLevel(int index) { } }
    public class ShaderVariantCollection : Object { }
    public class ProceduralMaterial : Material { public ProceduralMaterial() : base((Shader)null) { } }
    public class ProceduralTexture : Texture { }
    public class Cubemap : Texture { }
    public class Texture3D : Texture { }
    public class Texture2DArray : Texture { }
    public class CubemapArray : Texture { }
    public class SparseTexture : Texture { }
    public class WebCamTexture : Texture { }
    public class GUISkin : ScriptableObject { }
    public class PhysicMaterial : Object { }
    public class PhysicsMaterial2D : Object { }
    public class Avatar : Object { }
    public class TerrainData : Object { }
    public class Motion : Object { }
    public abstract class StateMachineBehaviour : ScriptableObject { }
    public class FlareLayer : Behaviour { }
    public class LensFlare : Behaviour { }
    public class Projector : Behaviour { }
    public class Skybox : Behaviour { }
    public class GUIElement : Behaviour { }
    public class GUITexture : GUIElement { }
    public class GUIText : GUIElement { }
    public class GUILayer : Behaviour { }
    public class Light : Behaviour { }
    public class LightProbeGroup : Behaviour { }
    public class LightProbeProxyVolume : Behaviour { }
    public class LODGroup : Component { }
    public class NetworkView : Behaviour { }
    public class ReflectionProbe : Behaviour { }
    public class AudioBehaviour : Behaviour { }
    public class AudioListener : AudioBehaviour { public static float volume { get; set; } = 1f; public static bool pause { get; set; } }
    public class AudioReverbZone : Behaviour { }
    public class AudioLowPassFilter : Behaviour { }
    public class AudioHighPassFilter : Behaviour { }
    public class AudioDistortionFilter : Behaviour { }
    public class AudioEchoFilter : Behaviour { }
    public class AudioChorusFilter : Behaviour { }
    public class AudioReverbFilter : Behaviour { }
    public class ConstantForce : Behaviour { }
    public class Terrain : Behaviour { }
    public class Tree : Component { }
    public class WindZone : Component { }
    public class OcclusionArea : Component { }
    public class OcclusionPortal : Component { }
    public class Cloth : Component { }
    public class BillboardRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer { }
    /// <summary>
    /// The mesh and sharedMesh properties are two unrelated stored values in this stub, unlike
    /// Unity, where reading mesh makes a copy of the shared mesh and assigns it. Setting one here
    /// leaves the other unchanged.
    /// </summary>
    public class MeshFilter : Component { public Mesh mesh { get; set; } public Mesh sharedMesh { get; set; } }
    public class TextMesh : Component { public string text { get; set; } public Color color { get; set; } = Color.white; }
    public class Rigidbody : Component { }
    public class Rigidbody2D : Component { }
    /// <summary>
    /// In this stub the bounds are only a box the size of the lossy scale, centred on the
    /// transform's position, whatever the collider's shape or enabled state. Unity computes them
    /// from the collider's actual shape.
    /// </summary>
    public class Collider : Component { public bool enabled { get; set; } = true; public bool isTrigger { get; set; } public virtual Bounds bounds => new Bounds(transform.position, transform.lossyScale); }
    /// <summary>
    /// Only the centre is transformed. The size is scaled per axis but not rotated, so a rotated
    /// transform gives the same box as an unrotated one, unlike Unity, whose bounds enclose the
    /// rotated box.
    /// </summary>
    public class BoxCollider : Collider { public Vector3 center { get; set; } public Vector3 size { get; set; } = Vector3.one; public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, size)); }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class MeshCollider : Collider { }
    public class WheelCollider : Collider { }
    public class TerrainCollider : Collider { }
    public class CharacterController : Collider { }
    public class Joint : Component { }
    public class HingeJoint : Joint { }
    public class SpringJoint : Joint { }
    public class FixedJoint : Joint { }
    public class CharacterJoint : Joint { }
    public class ConfigurableJoint : Joint { }
    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { }
    public class CapsuleCollider2D : Collider2D { }
    public class EdgeCollider2D : Collider2D { }
    public class PolygonCollider2D : Collider2D { public Vector2[] points { get; set; } = new Vector2[0]; public int pathCount { get; set; } = 1; }
    public class Effector2D : Behaviour { }
    public class AreaEffector2D : Effector2D { }
    public class BuoyancyEffector2D : Effector2D { }
    public class PlatformEffector2D : Effector2D { }
    public class PointEffector2D : Effector2D { }
    public class SurfaceEffector2D : Effector2D { }
    public class PhysicsUpdateBehaviour2D : Behaviour { }
    public class ConstantForce2D : PhysicsUpdateBehaviour2D { }
    public class Joint2D : Behaviour { }
    public class AnchoredJoint2D : Joint2D { }
    public class DistanceJoint2D : AnchoredJoint2D { }
    public class FixedJoint2D : AnchoredJoint2D { }
    public class FrictionJoint2D : AnchoredJoint2D { }
    public class HingeJoint2D : AnchoredJoint2D { }
    public class SliderJoint2D : AnchoredJoint2D { }
    public class SpringJoint2D : AnchoredJoint2D { }
    public class WheelJoint2D : AnchoredJoint2D { }
    public class RelativeJoint2D : Joint2D { }
    public class TargetJoint2D : Joint2D { }
}
namespace UnityEngine.Assertions
{
    public class AssertionException : System.Exception { public AssertionException(string message, string userMessage) : base(message + " " + userMessage) { } }
}
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour { }
    public class NavMeshObstacle : Behaviour { }
    public class OffMeshLink : Behaviour { }
}
namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
    public class AudioMixerGroup : Object { }
    public class AudioMixerSnapshot : Object { }
}
namespace UnityEngine.Rendering
{
    public sealed class GraphicsSettings : Object { }
}
namespace UnityEngine.Networking.Match
{
    public class NetworkMatch : MonoBehaviour { }
}
