/*
 * Makes the build contain GameObject.GetComponentsInChildren<T>(bool, List<T>) closed over a long
 * run of engine, UI, project and interface types. It does so by writing one call per type inside a
 * single static method of the partial CLR_StaticRef class. No state is shared between the calls.
 * Each line takes the same GameObject parameter and its own new empty list, and reads nothing an
 * earlier line wrote, so no call order is required. Covering another type means appending one more
 * line of the same shape, with the type written both as the type argument and as the list's
 * element type.
 */
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.Reflection;
using ILRuntime.CLR.Utils;

/// <summary>
/// This is a static holder for the calls below, and nothing here depends on an instance. The file's
/// job is done by compiling it, not by running it.
/// </summary>
unsafe partial class CLR_StaticRef
{
    /// <summary>
    /// The results are never used. Each statement names one closed generic instantiation of
    /// GameObject.GetComponentsInChildren&lt;T&gt;(bool, List&lt;T&gt;), and that makes the
    /// instantiation part of the compiled program. The embedded script runtime can then call it for
    /// that T at run time. The statements are independent of each other, so their order has no
    /// effect. A component or interface type that script code starts to query needs one new line in
    /// the same form. Dropping a line means the lookup for that type is no longer forced to be
    /// kept.
    /// </summary>
    static public void Method_GameObject_GetComponentsInChildren(UnityEngine.GameObject ins, System.Boolean arg_0, System.Collections.Generic.List<UnityEngine.Component> arg_1)
    {
        // These lines keep only this overload, the one taking a bool and a List<T>. The
        // array-returning forms and the overloads without a list are different methods, and this
        // file does nothing for them. The false passed for includeInactive and the fresh empty
        // list have no bearing on which instantiation is produced. They only give the call valid
        // arguments.
        ins.GetComponentsInChildren<UnityEngine.Behaviour>(false,new System.Collections.Generic.List<UnityEngine.Behaviour>());
        // The type argument and the list's element type must be the same T on every line. Writing
        // a different element type in the List constructor would make the call fail to bind to
        // this overload and break the build, rather than produce some other instantiation.
        ins.GetComponentsInChildren<UnityEngine.BillboardRenderer>(false,new System.Collections.Generic.List<UnityEngine.BillboardRenderer>());
        // If this method is ever run, each line walks ins and every descendant below it. With
        // includeInactive false, components on GameObjects that are not active in the hierarchy
        // are skipped. A root with five active children means six objects visited by this line,
        // and the same walk repeats for every line after it.
        ins.GetComponentsInChildren<UnityEngine.Camera>(false,new System.Collections.Generic.List<UnityEngine.Camera>());
        ins.GetComponentsInChildren<UnityEngine.FlareLayer>(false,new System.Collections.Generic.List<UnityEngine.FlareLayer>());
        // OcclusionArea and OcclusionPortal are unrelated component types. Neither lookup returns
        // the other's components, so each keeps its own line.
        ins.GetComponentsInChildren<UnityEngine.OcclusionArea>(false,new System.Collections.Generic.List<UnityEngine.OcclusionArea>());
        ins.GetComponentsInChildren<UnityEngine.OcclusionPortal>(false,new System.Collections.Generic.List<UnityEngine.OcclusionPortal>());
        // MeshFilter is a separate component type from the renderers. A script that needs both the
        // mesh holder and the renderer makes two lookups, and both instantiations have to exist
        // for that to work.
        ins.GetComponentsInChildren<UnityEngine.MeshFilter>(false,new System.Collections.Generic.List<UnityEngine.MeshFilter>());
        // A worked case for the renderer lines: the root holds a MeshRenderer and one active child
        // holds a SkinnedMeshRenderer. A lookup by Renderer returns 2 entries, a lookup by
        // SkinnedMeshRenderer returns 1, and a lookup by MeshRenderer returns 1.
        ins.GetComponentsInChildren<UnityEngine.SkinnedMeshRenderer>(false,new System.Collections.Generic.List<UnityEngine.SkinnedMeshRenderer>());
        // Every type named on these engine lines must exist in the engine assemblies the build
        // references. If the engine does not provide one of them, this file stops compiling until
        // that line is removed.
        ins.GetComponentsInChildren<UnityEngine.LensFlare>(false,new System.Collections.Generic.List<UnityEngine.LensFlare>());
        // A lookup by Renderer does not cover a lookup by MeshRenderer. Every closed instantiation
        // is a separate method, so a base type and each derived type that scripts ask for need
        // their own lines. That is why Renderer appears here and MeshRenderer, SpriteRenderer and
        // the other renderers appear on lines of their own.
        ins.GetComponentsInChildren<UnityEngine.Renderer>(false,new System.Collections.Generic.List<UnityEngine.Renderer>());
        // Projector, Skybox, TrailRenderer and LineRenderer below are independent lines. Removing
        // any one of them leaves the others untouched and only drops the lookup for that single
        // type.
        ins.GetComponentsInChildren<UnityEngine.Projector>(false,new System.Collections.Generic.List<UnityEngine.Projector>());
        ins.GetComponentsInChildren<UnityEngine.Skybox>(false,new System.Collections.Generic.List<UnityEngine.Skybox>());
        ins.GetComponentsInChildren<UnityEngine.TrailRenderer>(false,new System.Collections.Generic.List<UnityEngine.TrailRenderer>());
        ins.GetComponentsInChildren<UnityEngine.LineRenderer>(false,new System.Collections.Generic.List<UnityEngine.LineRenderer>());
        // MeshRenderer sits a few lines after Renderer. Order does not matter, because each
        // statement produces its own instantiation whether the base type or the derived type comes
        // first.
        ins.GetComponentsInChildren<UnityEngine.MeshRenderer>(false,new System.Collections.Generic.List<UnityEngine.MeshRenderer>());
        // GUIElement here and GUITexture and GUIText elsewhere form a base and derived set, like
        // the renderers. GUIText lies much further down, which is harmless, since where a line
        // sits has no effect on what it makes exist.
        ins.GetComponentsInChildren<UnityEngine.GUIElement>(false,new System.Collections.Generic.List<UnityEngine.GUIElement>());
        ins.GetComponentsInChildren<UnityEngine.GUITexture>(false,new System.Collections.Generic.List<UnityEngine.GUITexture>());
        ins.GetComponentsInChildren<UnityEngine.GUILayer>(false,new System.Collections.Generic.List<UnityEngine.GUILayer>());
        // Light, LightProbeGroup and LightProbeProxyVolume are distinct component types. A lookup
        // by one never returns the others.
        ins.GetComponentsInChildren<UnityEngine.Light>(false,new System.Collections.Generic.List<UnityEngine.Light>());
        ins.GetComponentsInChildren<UnityEngine.LightProbeGroup>(false,new System.Collections.Generic.List<UnityEngine.LightProbeGroup>());
        ins.GetComponentsInChildren<UnityEngine.LightProbeProxyVolume>(false,new System.Collections.Generic.List<UnityEngine.LightProbeProxyVolume>());
        // LODGroup is the last of this run of engine rendering types. A script lookup for any
        // rendering type not listed up to here has no instantiation from this method.
        ins.GetComponentsInChildren<UnityEngine.LODGroup>(false,new System.Collections.Generic.List<UnityEngine.LODGroup>());
        // MonoBehaviour and Behaviour are listed as well as their subclasses. A lookup by either
        // returns every matching script or enabled-capable component in the hierarchy, which is a
        // different result set from any single subclass.
        ins.GetComponentsInChildren<UnityEngine.MonoBehaviour>(false,new System.Collections.Generic.List<UnityEngine.MonoBehaviour>());
        // NetworkView, like the other engine types, must resolve in the referenced engine
        // assemblies for the file to build.
        ins.GetComponentsInChildren<UnityEngine.NetworkView>(false,new System.Collections.Generic.List<UnityEngine.NetworkView>());
        // RectTransform derives from Transform but still needs its own line, for the same reason
        // as the renderer types. A script asking for RectTransform reaches a different
        // instantiation from one asking for Transform.
        ins.GetComponentsInChildren<UnityEngine.RectTransform>(false,new System.Collections.Generic.List<UnityEngine.RectTransform>());
        // ReflectionProbe, SpriteRenderer and WindZone are single-type lookups. Each returns an
        // empty list when nothing of that type is active under ins, and that is not an error.
        ins.GetComponentsInChildren<UnityEngine.ReflectionProbe>(false,new System.Collections.Generic.List<UnityEngine.ReflectionProbe>());
        ins.GetComponentsInChildren<UnityEngine.SpriteRenderer>(false,new System.Collections.Generic.List<UnityEngine.SpriteRenderer>());
        // Every GameObject carries a Transform, and the search includes ins itself. So a lookup by
        // Transform on an active ins always returns at least one entry. For example, a root with
        // three active children and one inactive child gives 4 entries, because the inactive one
        // is skipped.
        ins.GetComponentsInChildren<UnityEngine.Transform>(false,new System.Collections.Generic.List<UnityEngine.Transform>());
        ins.GetComponentsInChildren<UnityEngine.WindZone>(false,new System.Collections.Generic.List<UnityEngine.WindZone>());
        // ParticleSystem and ParticleSystemRenderer can sit on the same GameObject but are
        // different types. A lookup by one does not return the other.
        ins.GetComponentsInChildren<UnityEngine.ParticleSystem>(false,new System.Collections.Generic.List<UnityEngine.ParticleSystem>());
        ins.GetComponentsInChildren<UnityEngine.ParticleSystemRenderer>(false,new System.Collections.Generic.List<UnityEngine.ParticleSystemRenderer>());
        // Rigidbody and Rigidbody2D further down are unrelated types from the 3D and 2D physics
        // sets. Neither lookup covers the other, and the same holds for the collider, joint and
        // force types of each set.
        ins.GetComponentsInChildren<UnityEngine.Rigidbody>(false,new System.Collections.Generic.List<UnityEngine.Rigidbody>());
        // Joint and each concrete joint are listed separately. A lookup by Joint returns every 3D
        // joint in the hierarchy, while a lookup by HingeJoint returns only hinges. Both forms
        // must exist if scripts use both.
        ins.GetComponentsInChildren<UnityEngine.Joint>(false,new System.Collections.Generic.List<UnityEngine.Joint>());
        // HingeJoint through ConfigurableJoint are the concrete 3D joints named for separate
        // lookups. Each line covers exactly one of them.
        ins.GetComponentsInChildren<UnityEngine.HingeJoint>(false,new System.Collections.Generic.List<UnityEngine.HingeJoint>());
        ins.GetComponentsInChildren<UnityEngine.SpringJoint>(false,new System.Collections.Generic.List<UnityEngine.SpringJoint>());
        ins.GetComponentsInChildren<UnityEngine.FixedJoint>(false,new System.Collections.Generic.List<UnityEngine.FixedJoint>());
        ins.GetComponentsInChildren<UnityEngine.CharacterJoint>(false,new System.Collections.Generic.List<UnityEngine.CharacterJoint>());
        ins.GetComponentsInChildren<UnityEngine.ConfigurableJoint>(false,new System.Collections.Generic.List<UnityEngine.ConfigurableJoint>());
        // ConstantForce is a 3D component. Its 2D counterpart ConstantForce2D has its own line
        // below and is not reached by this one.
        ins.GetComponentsInChildren<UnityEngine.ConstantForce>(false,new System.Collections.Generic.List<UnityEngine.ConstantForce>());
        // A worked case for includeInactive false: the root has two active children, each holding
        // a BoxCollider, and one inactive child holding a SphereCollider. A lookup by Collider
        // returns 2 entries, BoxCollider returns 2, and SphereCollider returns 0 because its
        // GameObject is inactive.
        ins.GetComponentsInChildren<UnityEngine.Collider>(false,new System.Collections.Generic.List<UnityEngine.Collider>());
        ins.GetComponentsInChildren<UnityEngine.BoxCollider>(false,new System.Collections.Generic.List<UnityEngine.BoxCollider>());
        ins.GetComponentsInChildren<UnityEngine.SphereCollider>(false,new System.Collections.Generic.List<UnityEngine.SphereCollider>());
        ins.GetComponentsInChildren<UnityEngine.MeshCollider>(false,new System.Collections.Generic.List<UnityEngine.MeshCollider>());
        ins.GetComponentsInChildren<UnityEngine.CapsuleCollider>(false,new System.Collections.Generic.List<UnityEngine.CapsuleCollider>());
        // CharacterController derives from Collider, so a lookup by Collider also returns
        // CharacterControllers under ins. A lookup by CharacterController returns only those.
        ins.GetComponentsInChildren<UnityEngine.CharacterController>(false,new System.Collections.Generic.List<UnityEngine.CharacterController>());
        ins.GetComponentsInChildren<UnityEngine.CircleCollider2D>(false,new System.Collections.Generic.List<UnityEngine.CircleCollider2D>());
        ins.GetComponentsInChildren<UnityEngine.BoxCollider2D>(false,new System.Collections.Generic.List<UnityEngine.BoxCollider2D>());
        // Joint2D is the base of all the 2D joints listed below. Like Joint for 3D, a lookup by it
        // returns every 2D joint in the hierarchy.
        ins.GetComponentsInChildren<UnityEngine.Joint2D>(false,new System.Collections.Generic.List<UnityEngine.Joint2D>());
        // AreaEffector2D and PlatformEffector2D come before their base Effector2D further down.
        // Their position has no effect on which instantiations exist.
        ins.GetComponentsInChildren<UnityEngine.AreaEffector2D>(false,new System.Collections.Generic.List<UnityEngine.AreaEffector2D>());
        ins.GetComponentsInChildren<UnityEngine.PlatformEffector2D>(false,new System.Collections.Generic.List<UnityEngine.PlatformEffector2D>());
        ins.GetComponentsInChildren<UnityEngine.Rigidbody2D>(false,new System.Collections.Generic.List<UnityEngine.Rigidbody2D>());
        // Collider2D is the base of the 2D colliders around it. With a CircleCollider2D and a
        // BoxCollider2D under ins, a lookup by Collider2D returns 2 entries, while each concrete
        // type returns 1.
        ins.GetComponentsInChildren<UnityEngine.Collider2D>(false,new System.Collections.Generic.List<UnityEngine.Collider2D>());
        ins.GetComponentsInChildren<UnityEngine.EdgeCollider2D>(false,new System.Collections.Generic.List<UnityEngine.EdgeCollider2D>());
        ins.GetComponentsInChildren<UnityEngine.CapsuleCollider2D>(false,new System.Collections.Generic.List<UnityEngine.CapsuleCollider2D>());
        ins.GetComponentsInChildren<UnityEngine.PolygonCollider2D>(false,new System.Collections.Generic.List<UnityEngine.PolygonCollider2D>());
        // AnchoredJoint2D sits between Joint2D and some of the concrete 2D joints below. Base,
        // intermediate and concrete types each get a line, because each is a separate
        // instantiation.
        ins.GetComponentsInChildren<UnityEngine.AnchoredJoint2D>(false,new System.Collections.Generic.List<UnityEngine.AnchoredJoint2D>());
        ins.GetComponentsInChildren<UnityEngine.SpringJoint2D>(false,new System.Collections.Generic.List<UnityEngine.SpringJoint2D>());
        ins.GetComponentsInChildren<UnityEngine.DistanceJoint2D>(false,new System.Collections.Generic.List<UnityEngine.DistanceJoint2D>());
        ins.GetComponentsInChildren<UnityEngine.FrictionJoint2D>(false,new System.Collections.Generic.List<UnityEngine.FrictionJoint2D>());
        ins.GetComponentsInChildren<UnityEngine.HingeJoint2D>(false,new System.Collections.Generic.List<UnityEngine.HingeJoint2D>());
        ins.GetComponentsInChildren<UnityEngine.RelativeJoint2D>(false,new System.Collections.Generic.List<UnityEngine.RelativeJoint2D>());
        ins.GetComponentsInChildren<UnityEngine.SliderJoint2D>(false,new System.Collections.Generic.List<UnityEngine.SliderJoint2D>());
        ins.GetComponentsInChildren<UnityEngine.TargetJoint2D>(false,new System.Collections.Generic.List<UnityEngine.TargetJoint2D>());
        ins.GetComponentsInChildren<UnityEngine.FixedJoint2D>(false,new System.Collections.Generic.List<UnityEngine.FixedJoint2D>());
        ins.GetComponentsInChildren<UnityEngine.WheelJoint2D>(false,new System.Collections.Generic.List<UnityEngine.WheelJoint2D>());
        // PhysicsUpdateBehaviour2D and ConstantForce2D are listed separately. A lookup by either
        // reaches only its own instantiation.
        ins.GetComponentsInChildren<UnityEngine.PhysicsUpdateBehaviour2D>(false,new System.Collections.Generic.List<UnityEngine.PhysicsUpdateBehaviour2D>());
        ins.GetComponentsInChildren<UnityEngine.ConstantForce2D>(false,new System.Collections.Generic.List<UnityEngine.ConstantForce2D>());
        // Effector2D covers the area, buoyancy, point, surface and platform effectors in a single
        // lookup. The concrete lines stay so that lookups naming a specific effector also resolve.
        ins.GetComponentsInChildren<UnityEngine.Effector2D>(false,new System.Collections.Generic.List<UnityEngine.Effector2D>());
        ins.GetComponentsInChildren<UnityEngine.BuoyancyEffector2D>(false,new System.Collections.Generic.List<UnityEngine.BuoyancyEffector2D>());
        ins.GetComponentsInChildren<UnityEngine.PointEffector2D>(false,new System.Collections.Generic.List<UnityEngine.PointEffector2D>());
        ins.GetComponentsInChildren<UnityEngine.SurfaceEffector2D>(false,new System.Collections.Generic.List<UnityEngine.SurfaceEffector2D>());
        // WheelCollider derives from Collider, so a lookup by Collider includes wheel colliders as
        // well as the box, sphere, mesh and capsule ones.
        ins.GetComponentsInChildren<UnityEngine.WheelCollider>(false,new System.Collections.Generic.List<UnityEngine.WheelCollider>());
        ins.GetComponentsInChildren<UnityEngine.Cloth>(false,new System.Collections.Generic.List<UnityEngine.Cloth>());
        // The navigation types come from the UnityEngine.AI namespace and are written with their
        // full names. That is why each line binds without relying on the using directives at the
        // top.
        ins.GetComponentsInChildren<UnityEngine.AI.NavMeshAgent>(false,new System.Collections.Generic.List<UnityEngine.AI.NavMeshAgent>());
        ins.GetComponentsInChildren<UnityEngine.AI.NavMeshObstacle>(false,new System.Collections.Generic.List<UnityEngine.AI.NavMeshObstacle>());
        ins.GetComponentsInChildren<UnityEngine.AI.OffMeshLink>(false,new System.Collections.Generic.List<UnityEngine.AI.OffMeshLink>());
        // The audio lines are independent. Each audio filter is its own component type, so a
        // lookup by one filter never returns another.
        ins.GetComponentsInChildren<UnityEngine.AudioListener>(false,new System.Collections.Generic.List<UnityEngine.AudioListener>());
        ins.GetComponentsInChildren<UnityEngine.AudioSource>(false,new System.Collections.Generic.List<UnityEngine.AudioSource>());
        ins.GetComponentsInChildren<UnityEngine.AudioReverbZone>(false,new System.Collections.Generic.List<UnityEngine.AudioReverbZone>());
        ins.GetComponentsInChildren<UnityEngine.AudioLowPassFilter>(false,new System.Collections.Generic.List<UnityEngine.AudioLowPassFilter>());
        ins.GetComponentsInChildren<UnityEngine.AudioHighPassFilter>(false,new System.Collections.Generic.List<UnityEngine.AudioHighPassFilter>());
        ins.GetComponentsInChildren<UnityEngine.AudioDistortionFilter>(false,new System.Collections.Generic.List<UnityEngine.AudioDistortionFilter>());
        ins.GetComponentsInChildren<UnityEngine.AudioEchoFilter>(false,new System.Collections.Generic.List<UnityEngine.AudioEchoFilter>());
        ins.GetComponentsInChildren<UnityEngine.AudioChorusFilter>(false,new System.Collections.Generic.List<UnityEngine.AudioChorusFilter>());
        ins.GetComponentsInChildren<UnityEngine.AudioReverbFilter>(false,new System.Collections.Generic.List<UnityEngine.AudioReverbFilter>());
        // Animation and Animator are different components with no base in common other than the
        // general engine types listed earlier. Both need their own lines.
        ins.GetComponentsInChildren<UnityEngine.Animation>(false,new System.Collections.Generic.List<UnityEngine.Animation>());
        ins.GetComponentsInChildren<UnityEngine.Animator>(false,new System.Collections.Generic.List<UnityEngine.Animator>());
        // Terrain and TerrainCollider further down are separate types. A lookup by Collider also
        // reaches TerrainCollider, but a lookup by Terrain does not.
        ins.GetComponentsInChildren<UnityEngine.Terrain>(false,new System.Collections.Generic.List<UnityEngine.Terrain>());
        ins.GetComponentsInChildren<UnityEngine.Tree>(false,new System.Collections.Generic.List<UnityEngine.Tree>());
        ins.GetComponentsInChildren<UnityEngine.GUIText>(false,new System.Collections.Generic.List<UnityEngine.GUIText>());
        ins.GetComponentsInChildren<UnityEngine.TextMesh>(false,new System.Collections.Generic.List<UnityEngine.TextMesh>());
        // Canvas, CanvasGroup and CanvasRenderer are unrelated component types that often share a
        // GameObject. Each lookup returns only its own type.
        ins.GetComponentsInChildren<UnityEngine.Canvas>(false,new System.Collections.Generic.List<UnityEngine.Canvas>());
        ins.GetComponentsInChildren<UnityEngine.CanvasGroup>(false,new System.Collections.Generic.List<UnityEngine.CanvasGroup>());
        ins.GetComponentsInChildren<UnityEngine.CanvasRenderer>(false,new System.Collections.Generic.List<UnityEngine.CanvasRenderer>());
        ins.GetComponentsInChildren<UnityEngine.TerrainCollider>(false,new System.Collections.Generic.List<UnityEngine.TerrainCollider>());
        // NetworkMatch comes from a nested engine namespace and is written with its full path,
        // like the other namespaced types here.
        ins.GetComponentsInChildren<UnityEngine.Networking.Match.NetworkMatch>(false,new System.Collections.Generic.List<UnityEngine.Networking.Match.NetworkMatch>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.EventSystem>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.EventSystem>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.EventTrigger>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.EventTrigger>());
        // UIBehaviour is the base of the event system, input module, raycaster and most UI
        // component types in the lines around it. A lookup by it therefore returns all of them at
        // once.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.UIBehaviour>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.UIBehaviour>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseInput>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.BaseInput>());
        // BaseInputModule, PointerInputModule and StandaloneInputModule form a chain of base and
        // derived types. A lookup by BaseInputModule returns a StandaloneInputModule, but the
        // reverse is not true.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseInputModule>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.BaseInputModule>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.PointerInputModule>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.PointerInputModule>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.StandaloneInputModule>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.StandaloneInputModule>());
        // Physics2DRaycaster derives from PhysicsRaycaster, and both derive from BaseRaycaster, as
        // does GraphicRaycaster below. So a BaseRaycaster lookup returns every raycaster under
        // ins.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseRaycaster>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.BaseRaycaster>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.Physics2DRaycaster>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.Physics2DRaycaster>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.PhysicsRaycaster>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.PhysicsRaycaster>());
        ins.GetComponentsInChildren<UnityEngine.UI.Button>(false,new System.Collections.Generic.List<UnityEngine.UI.Button>());
        ins.GetComponentsInChildren<UnityEngine.UI.Dropdown>(false,new System.Collections.Generic.List<UnityEngine.UI.Dropdown>());
        // Graphic and MaskableGraphic are bases of Image, RawImage and Text. With an Image on the
        // root and a Text on an active child, a lookup by Graphic returns 2 entries, while Image
        // returns 1 and Text returns 1.
        ins.GetComponentsInChildren<UnityEngine.UI.Graphic>(false,new System.Collections.Generic.List<UnityEngine.UI.Graphic>());
        ins.GetComponentsInChildren<UnityEngine.UI.GraphicRaycaster>(false,new System.Collections.Generic.List<UnityEngine.UI.GraphicRaycaster>());
        ins.GetComponentsInChildren<UnityEngine.UI.Image>(false,new System.Collections.Generic.List<UnityEngine.UI.Image>());
        ins.GetComponentsInChildren<UnityEngine.UI.InputField>(false,new System.Collections.Generic.List<UnityEngine.UI.InputField>());
        ins.GetComponentsInChildren<UnityEngine.UI.Mask>(false,new System.Collections.Generic.List<UnityEngine.UI.Mask>());
        ins.GetComponentsInChildren<UnityEngine.UI.MaskableGraphic>(false,new System.Collections.Generic.List<UnityEngine.UI.MaskableGraphic>());
        ins.GetComponentsInChildren<UnityEngine.UI.RawImage>(false,new System.Collections.Generic.List<UnityEngine.UI.RawImage>());
        ins.GetComponentsInChildren<UnityEngine.UI.RectMask2D>(false,new System.Collections.Generic.List<UnityEngine.UI.RectMask2D>());
        ins.GetComponentsInChildren<UnityEngine.UI.Scrollbar>(false,new System.Collections.Generic.List<UnityEngine.UI.Scrollbar>());
        ins.GetComponentsInChildren<UnityEngine.UI.ScrollRect>(false,new System.Collections.Generic.List<UnityEngine.UI.ScrollRect>());
        // Selectable is the base of Button, Dropdown, InputField, Scrollbar, Slider and Toggle. A
        // lookup by it collects every interactive control of those kinds under ins.
        ins.GetComponentsInChildren<UnityEngine.UI.Selectable>(false,new System.Collections.Generic.List<UnityEngine.UI.Selectable>());
        ins.GetComponentsInChildren<UnityEngine.UI.Slider>(false,new System.Collections.Generic.List<UnityEngine.UI.Slider>());
        ins.GetComponentsInChildren<UnityEngine.UI.Text>(false,new System.Collections.Generic.List<UnityEngine.UI.Text>());
        ins.GetComponentsInChildren<UnityEngine.UI.Toggle>(false,new System.Collections.Generic.List<UnityEngine.UI.Toggle>());
        ins.GetComponentsInChildren<UnityEngine.UI.ToggleGroup>(false,new System.Collections.Generic.List<UnityEngine.UI.ToggleGroup>());
        ins.GetComponentsInChildren<UnityEngine.UI.AspectRatioFitter>(false,new System.Collections.Generic.List<UnityEngine.UI.AspectRatioFitter>());
        ins.GetComponentsInChildren<UnityEngine.UI.CanvasScaler>(false,new System.Collections.Generic.List<UnityEngine.UI.CanvasScaler>());
        ins.GetComponentsInChildren<UnityEngine.UI.ContentSizeFitter>(false,new System.Collections.Generic.List<UnityEngine.UI.ContentSizeFitter>());
        // GridLayoutGroup, HorizontalLayoutGroup and VerticalLayoutGroup each keep a line even
        // though the abstract bases below cover them as well.
        ins.GetComponentsInChildren<UnityEngine.UI.GridLayoutGroup>(false,new System.Collections.Generic.List<UnityEngine.UI.GridLayoutGroup>());
        ins.GetComponentsInChildren<UnityEngine.UI.HorizontalLayoutGroup>(false,new System.Collections.Generic.List<UnityEngine.UI.HorizontalLayoutGroup>());
        // Abstract bases such as HorizontalOrVerticalLayoutGroup and LayoutGroup are valid type
        // arguments. A lookup by one returns every component under the object that derives from
        // it, for example both horizontal and vertical groups.
        ins.GetComponentsInChildren<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(false,new System.Collections.Generic.List<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>());
        ins.GetComponentsInChildren<UnityEngine.UI.LayoutElement>(false,new System.Collections.Generic.List<UnityEngine.UI.LayoutElement>());
        ins.GetComponentsInChildren<UnityEngine.UI.LayoutGroup>(false,new System.Collections.Generic.List<UnityEngine.UI.LayoutGroup>());
        ins.GetComponentsInChildren<UnityEngine.UI.VerticalLayoutGroup>(false,new System.Collections.Generic.List<UnityEngine.UI.VerticalLayoutGroup>());
        // BaseMeshEffect is the base of Shadow and PositionAsUV1, and Outline derives from Shadow.
        // A single Outline component is therefore returned by lookups on Outline, Shadow and
        // BaseMeshEffect alike.
        ins.GetComponentsInChildren<UnityEngine.UI.BaseMeshEffect>(false,new System.Collections.Generic.List<UnityEngine.UI.BaseMeshEffect>());
        ins.GetComponentsInChildren<UnityEngine.UI.Outline>(false,new System.Collections.Generic.List<UnityEngine.UI.Outline>());
        ins.GetComponentsInChildren<UnityEngine.UI.PositionAsUV1>(false,new System.Collections.Generic.List<UnityEngine.UI.PositionAsUV1>());
        ins.GetComponentsInChildren<UnityEngine.UI.Shadow>(false,new System.Collections.Generic.List<UnityEngine.UI.Shadow>());
        // Types from here on are declared outside the engine's own namespaces. Every type named in
        // this file must resolve in the assemblies this one compiles against. If one of those
        // types is deleted or renamed, the build fails until its line here is changed or removed.
        ins.GetComponentsInChildren<BuglyInit>(false,new System.Collections.Generic.List<BuglyInit>());
        // Namespaced project types are written fully qualified, so a type with the same simple
        // name in another namespace cannot be bound by mistake.
        ins.GetComponentsInChildren<EZCameraShake.CameraShaker>(false,new System.Collections.Generic.List<EZCameraShake.CameraShaker>());
        // The two CoroutineManager types share a simple name but sit in different namespaces. They
        // are different types and need two lines, and each lookup returns only the components of
        // its own type.
        ins.GetComponentsInChildren<I2.CoroutineManager>(false,new System.Collections.Generic.List<I2.CoroutineManager>());
        ins.GetComponentsInChildren<I2.Loc.CoroutineManager>(false,new System.Collections.Generic.List<I2.Loc.CoroutineManager>());
        ins.GetComponentsInChildren<I2.Loc.LanguageSource>(false,new System.Collections.Generic.List<I2.Loc.LanguageSource>());
        ins.GetComponentsInChildren<I2.Loc.Localize>(false,new System.Collections.Generic.List<I2.Loc.Localize>());
        ins.GetComponentsInChildren<I2.Loc.LocalizeDropdown>(false,new System.Collections.Generic.List<I2.Loc.LocalizeDropdown>());
        ins.GetComponentsInChildren<I2.Loc.AutoChangeCultureInfo>(false,new System.Collections.Generic.List<I2.Loc.AutoChangeCultureInfo>());
        ins.GetComponentsInChildren<I2.Loc.LocalizationParamsManager>(false,new System.Collections.Generic.List<I2.Loc.LocalizationParamsManager>());
        ins.GetComponentsInChildren<I2.Loc.RegisterGlobalParameters>(false,new System.Collections.Generic.List<I2.Loc.RegisterGlobalParameters>());
        ins.GetComponentsInChildren<I2.Loc.ResourceManager>(false,new System.Collections.Generic.List<I2.Loc.ResourceManager>());
        ins.GetComponentsInChildren<I2.Loc.SetLanguage>(false,new System.Collections.Generic.List<I2.Loc.SetLanguage>());
        // The type arguments in this group compile whatever their base type, because the overload
        // puts no constraint on T. Each name only has to resolve to a type visible to this file.
        ins.GetComponentsInChildren<AudioManager>(false,new System.Collections.Generic.List<AudioManager>());
        ins.GetComponentsInChildren<SoundTrigger>(false,new System.Collections.Generic.List<SoundTrigger>());
        ins.GetComponentsInChildren<WeaponController>(false,new System.Collections.Generic.List<WeaponController>());
        ins.GetComponentsInChildren<_BattleEffectSystem>(false,new System.Collections.Generic.List<_BattleEffectSystem>());
        ins.GetComponentsInChildren<_BattlePreload>(false,new System.Collections.Generic.List<_BattlePreload>());
        ins.GetComponentsInChildren<_BattleShipUi>(false,new System.Collections.Generic.List<_BattleShipUi>());
        ins.GetComponentsInChildren<BlurBg>(false,new System.Collections.Generic.List<BlurBg>());
        ins.GetComponentsInChildren<BlurEffect>(false,new System.Collections.Generic.List<BlurEffect>());
        ins.GetComponentsInChildren<ObjectGroup>(false,new System.Collections.Generic.List<ObjectGroup>());
        ins.GetComponentsInChildren<_AssetsManager>(false,new System.Collections.Generic.List<_AssetsManager>());
        // Names are used exactly as declared, including leading and trailing underscores. A name
        // that differs even slightly refers to a different type, or to none, and the build fails.
        ins.GetComponentsInChildren<__Game__>(false,new System.Collections.Generic.List<__Game__>());
        ins.GetComponentsInChildren<_ChangePlayerImg>(false,new System.Collections.Generic.List<_ChangePlayerImg>());
        ins.GetComponentsInChildren<_Login>(false,new System.Collections.Generic.List<_Login>());
        ins.GetComponentsInChildren<_LoginBg>(false,new System.Collections.Generic.List<_LoginBg>());
        ins.GetComponentsInChildren<_LoginLogo>(false,new System.Collections.Generic.List<_LoginLogo>());
        ins.GetComponentsInChildren<_Notice>(false,new System.Collections.Generic.List<_Notice>());
        ins.GetComponentsInChildren<_OpDirector>(false,new System.Collections.Generic.List<_OpDirector>());
        ins.GetComponentsInChildren<_ServerListItem>(false,new System.Collections.Generic.List<_ServerListItem>());
        ins.GetComponentsInChildren<_ServerNotice>(false,new System.Collections.Generic.List<_ServerNotice>());
        ins.GetComponentsInChildren<_StartAnimation>(false,new System.Collections.Generic.List<_StartAnimation>());
        ins.GetComponentsInChildren<_SwitchServerList>(false,new System.Collections.Generic.List<_SwitchServerList>());
        // Each line in this block is independent of its neighbours. Deleting one changes nothing
        // about the instantiations the others produce.
        ins.GetComponentsInChildren<AlwaysLookAtNextPosition>(false,new System.Collections.Generic.List<AlwaysLookAtNextPosition>());
        ins.GetComponentsInChildren<CameraShakerController>(false,new System.Collections.Generic.List<CameraShakerController>());
        ins.GetComponentsInChildren<Delay>(false,new System.Collections.Generic.List<Delay>());
        ins.GetComponentsInChildren<DelayDestroy>(false,new System.Collections.Generic.List<DelayDestroy>());
        ins.GetComponentsInChildren<EffectOrderUtil>(false,new System.Collections.Generic.List<EffectOrderUtil>());
        ins.GetComponentsInChildren<EffectTextGradient>(false,new System.Collections.Generic.List<EffectTextGradient>());
        ins.GetComponentsInChildren<ModelAlpha>(false,new System.Collections.Generic.List<ModelAlpha>());
        ins.GetComponentsInChildren<MovingTracker>(false,new System.Collections.Generic.List<MovingTracker>());
        ins.GetComponentsInChildren<Orbit2D>(false,new System.Collections.Generic.List<Orbit2D>());
        ins.GetComponentsInChildren<PrefabLightmapData>(false,new System.Collections.Generic.List<PrefabLightmapData>());
        ins.GetComponentsInChildren<ShipDie>(false,new System.Collections.Generic.List<ShipDie>());
        ins.GetComponentsInChildren<StarFlickering_world>(false,new System.Collections.Generic.List<StarFlickering_world>());
        ins.GetComponentsInChildren<TouchRotateModel>(false,new System.Collections.Generic.List<TouchRotateModel>());
        ins.GetComponentsInChildren<UIDepth>(false,new System.Collections.Generic.List<UIDepth>());
        ins.GetComponentsInChildren<_AnimationRandomDelay>(false,new System.Collections.Generic.List<_AnimationRandomDelay>());
        ins.GetComponentsInChildren<_AnimatorContinueOnEnable>(false,new System.Collections.Generic.List<_AnimatorContinueOnEnable>());
        ins.GetComponentsInChildren<_BillBoard>(false,new System.Collections.Generic.List<_BillBoard>());
        ins.GetComponentsInChildren<_BillBoard_UpdatePerFrame>(false,new System.Collections.Generic.List<_BillBoard_UpdatePerFrame>());
        ins.GetComponentsInChildren<_CameraMove>(false,new System.Collections.Generic.List<_CameraMove>());
        ins.GetComponentsInChildren<_CameraMove_Galaxy>(false,new System.Collections.Generic.List<_CameraMove_Galaxy>());
        ins.GetComponentsInChildren<_ItemVisibleSetting>(false,new System.Collections.Generic.List<_ItemVisibleSetting>());
        ins.GetComponentsInChildren<_WorldTouchPanel>(false,new System.Collections.Generic.List<_WorldTouchPanel>());
        // This run continues the same pattern. Each line makes one more closed instantiation exist
        // and shares nothing with the lines before or after it.
        ins.GetComponentsInChildren<TimeManager>(false,new System.Collections.Generic.List<TimeManager>());
        ins.GetComponentsInChildren<TouchDrag>(false,new System.Collections.Generic.List<TouchDrag>());
        ins.GetComponentsInChildren<UpdateManager>(false,new System.Collections.Generic.List<UpdateManager>());
        ins.GetComponentsInChildren<_CityTouchMove>(false,new System.Collections.Generic.List<_CityTouchMove>());
        ins.GetComponentsInChildren<_Downloader>(false,new System.Collections.Generic.List<_Downloader>());
        ins.GetComponentsInChildren<_ModelClickable>(false,new System.Collections.Generic.List<_ModelClickable>());
        ins.GetComponentsInChildren<_SubTitle>(false,new System.Collections.Generic.List<_SubTitle>());
        ins.GetComponentsInChildren<CameraToSpaceScroll>(false,new System.Collections.Generic.List<CameraToSpaceScroll>());
        ins.GetComponentsInChildren<_LightPotRunner>(false,new System.Collections.Generic.List<_LightPotRunner>());
        ins.GetComponentsInChildren<_PirateAnim>(false,new System.Collections.Generic.List<_PirateAnim>());
        ins.GetComponentsInChildren<_TextCountNum>(false,new System.Collections.Generic.List<_TextCountNum>());
        ins.GetComponentsInChildren<_TextCountNumber>(false,new System.Collections.Generic.List<_TextCountNumber>());
        ins.GetComponentsInChildren<_TextCountTime>(false,new System.Collections.Generic.List<_TextCountTime>());
        ins.GetComponentsInChildren<SetGridVisible>(false,new System.Collections.Generic.List<SetGridVisible>());
        ins.GetComponentsInChildren<ImageShine>(false,new System.Collections.Generic.List<ImageShine>());
        ins.GetComponentsInChildren<_SBG_broadcast>(false,new System.Collections.Generic.List<_SBG_broadcast>());
        ins.GetComponentsInChildren<_SBG_fleetShip>(false,new System.Collections.Generic.List<_SBG_fleetShip>());
        ins.GetComponentsInChildren<_SBG_joinPanel>(false,new System.Collections.Generic.List<_SBG_joinPanel>());
        ins.GetComponentsInChildren<_SBG_planetPanel>(false,new System.Collections.Generic.List<_SBG_planetPanel>());
        ins.GetComponentsInChildren<_SpaceBattleGuide>(false,new System.Collections.Generic.List<_SpaceBattleGuide>());
        ins.GetComponentsInChildren<_AreaBoard>(false,new System.Collections.Generic.List<_AreaBoard>());
        ins.GetComponentsInChildren<_BaseWarpEffectControl>(false,new System.Collections.Generic.List<_BaseWarpEffectControl>());
        ins.GetComponentsInChildren<_FleetLine>(false,new System.Collections.Generic.List<_FleetLine>());
        ins.GetComponentsInChildren<_GalaxyRotate>(false,new System.Collections.Generic.List<_GalaxyRotate>());
        ins.GetComponentsInChildren<_Galaxy_NameTag>(false,new System.Collections.Generic.List<_Galaxy_NameTag>());
        ins.GetComponentsInChildren<_SpaceScroll>(false,new System.Collections.Generic.List<_SpaceScroll>());
        ins.GetComponentsInChildren<_WorldMeteor>(false,new System.Collections.Generic.List<_WorldMeteor>());
        // The lines from here to the interface section follow the same form. Adding or removing
        // one affects only lookups by that exact type.
        ins.GetComponentsInChildren<HelloWorld>(false,new System.Collections.Generic.List<HelloWorld>());
        ins.GetComponentsInChildren<Invocation>(false,new System.Collections.Generic.List<Invocation>());
        ins.GetComponentsInChildren<DelegateDemo>(false,new System.Collections.Generic.List<DelegateDemo>());
        ins.GetComponentsInChildren<Inheritance>(false,new System.Collections.Generic.List<Inheritance>());
        ins.GetComponentsInChildren<CLRRedirectionDemo>(false,new System.Collections.Generic.List<CLRRedirectionDemo>());
        ins.GetComponentsInChildren<CoroutineDemo>(false,new System.Collections.Generic.List<CoroutineDemo>());
        // This type is written with a qualifier and is a separate instantiation from the
        // MonoBehaviour lookup earlier. A lookup by MonoBehaviour does not stand in for a lookup
        // by it.
        ins.GetComponentsInChildren<MonoBehaviourAdapter.Adaptor>(false,new System.Collections.Generic.List<MonoBehaviourAdapter.Adaptor>());
        ins.GetComponentsInChildren<MonoBehaviourDemo>(false,new System.Collections.Generic.List<MonoBehaviourDemo>());
        ins.GetComponentsInChildren<ReflectionDemo>(false,new System.Collections.Generic.List<ReflectionDemo>());
        ins.GetComponentsInChildren<LitJsonDemo>(false,new System.Collections.Generic.List<LitJsonDemo>());
        ins.GetComponentsInChildren<ValueTypeBindingDemo>(false,new System.Collections.Generic.List<ValueTypeBindingDemo>());
        ins.GetComponentsInChildren<CameraManager>(false,new System.Collections.Generic.List<CameraManager>());
        ins.GetComponentsInChildren<_Scheduler>(false,new System.Collections.Generic.List<_Scheduler>());
        ins.GetComponentsInChildren<FeatureSwitch>(false,new System.Collections.Generic.List<FeatureSwitch>());
        ins.GetComponentsInChildren<_LoadingProfiler>(false,new System.Collections.Generic.List<_LoadingProfiler>());
        ins.GetComponentsInChildren<QuickLocalize>(false,new System.Collections.Generic.List<QuickLocalize>());
        ins.GetComponentsInChildren<_JDHttp>(false,new System.Collections.Generic.List<_JDHttp>());
        ins.GetComponentsInChildren<_JDSocketManager>(false,new System.Collections.Generic.List<_JDSocketManager>());
        ins.GetComponentsInChildren<_NetworkLoading>(false,new System.Collections.Generic.List<_NetworkLoading>());
        ins.GetComponentsInChildren<_TouchBlockLayer>(false,new System.Collections.Generic.List<_TouchBlockLayer>());
        ins.GetComponentsInChildren<LocalAccount>(false,new System.Collections.Generic.List<LocalAccount>());
        ins.GetComponentsInChildren<SDKInterface>(false,new System.Collections.Generic.List<SDKInterface>());
        ins.GetComponentsInChildren<CameraAdapt>(false,new System.Collections.Generic.List<CameraAdapt>());
        ins.GetComponentsInChildren<ContinuousSlider>(false,new System.Collections.Generic.List<ContinuousSlider>());
        // This type is written under the UnityEngine.UI namespace but is listed in the project
        // block. Wherever it is declared, it must resolve for the build to succeed, like every
        // other name here.
        ins.GetComponentsInChildren<UnityEngine.UI.EmptyButton>(false,new System.Collections.Generic.List<UnityEngine.UI.EmptyButton>());
        ins.GetComponentsInChildren<InputFieldLimit>(false,new System.Collections.Generic.List<InputFieldLimit>());
        // A lookup by CanvasScaler and a lookup by JDCanvasScaler are separate instantiations.
        // Whatever the relation between the two types, each needs its own line for scripts to use
        // it.
        ins.GetComponentsInChildren<JDCanvasScaler>(false,new System.Collections.Generic.List<JDCanvasScaler>());
        ins.GetComponentsInChildren<Text4Coord>(false,new System.Collections.Generic.List<Text4Coord>());
        ins.GetComponentsInChildren<TextUnderLine>(false,new System.Collections.Generic.List<TextUnderLine>());
        ins.GetComponentsInChildren<UIPolygon>(false,new System.Collections.Generic.List<UIPolygon>());
        ins.GetComponentsInChildren<CameraRotateRound>(false,new System.Collections.Generic.List<CameraRotateRound>());
        ins.GetComponentsInChildren<_AlertError>(false,new System.Collections.Generic.List<_AlertError>());
        ins.GetComponentsInChildren<_AlertLoading>(false,new System.Collections.Generic.List<_AlertLoading>());
        ins.GetComponentsInChildren<_AlertOk>(false,new System.Collections.Generic.List<_AlertOk>());
        ins.GetComponentsInChildren<_AlertYesNo>(false,new System.Collections.Generic.List<_AlertYesNo>());
        ins.GetComponentsInChildren<_AlertYesNoWithPrompt>(false,new System.Collections.Generic.List<_AlertYesNoWithPrompt>());
        ins.GetComponentsInChildren<_FpsCounter>(false,new System.Collections.Generic.List<_FpsCounter>());
        ins.GetComponentsInChildren<_Hint>(false,new System.Collections.Generic.List<_Hint>());
        ins.GetComponentsInChildren<_HintOld>(false,new System.Collections.Generic.List<_HintOld>());
        ins.GetComponentsInChildren<_ListItem>(false,new System.Collections.Generic.List<_ListItem>());
        ins.GetComponentsInChildren<_ListView>(false,new System.Collections.Generic.List<_ListView>());
        // This is the last class type before the interface block. Placing a new class line after
        // it works just as well, since position never matters.
        ins.GetComponentsInChildren<TestTemplate>(false,new System.Collections.Generic.List<TestTemplate>());
        // From here on the type arguments are interfaces. Script code can look components up by an
        // interface they implement because this overload's type parameter is not limited to
        // Component. Each interface still needs its own line. An instantiation for a class that
        // implements an interface does not stand in for the instantiation on the interface itself.
        ins.GetComponentsInChildren<System.Collections.IEnumerable>(false,new System.Collections.Generic.List<System.Collections.IEnumerable>());
        // Image implements ICanvasRaycastFilter. With an Image on the root and another on an
        // active child, a lookup by this interface returns 2 entries.
        ins.GetComponentsInChildren<UnityEngine.ICanvasRaycastFilter>(false,new System.Collections.Generic.List<UnityEngine.ICanvasRaycastFilter>());
        // Selectable implements the pointer enter and exit handler interfaces, so a Button under
        // ins is returned by a lookup on IPointerEnterHandler. An inactive Button is left out
        // because includeInactive is false.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerEnterHandler>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.IPointerEnterHandler>());
        // IEventSystemHandler is the base interface of the pointer, drag, select and submit
        // handler interfaces listed around it. A lookup by it returns components that implement
        // any of them. The more specific interfaces still need their own lines so that lookups by
        // them resolve.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IEventSystemHandler>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.IEventSystemHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerExitHandler>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.IPointerExitHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerDownHandler>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.IPointerDownHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerUpHandler>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.IPointerUpHandler>());
        // Button and Toggle both implement IPointerClickHandler. A single lookup by this interface
        // returns both kinds without naming either class.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerClickHandler>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.IPointerClickHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IInitializePotentialDragHandler>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.IInitializePotentialDragHandler>());
        // The drag interfaces are separate. A component that implements IDragHandler but not
        // IBeginDragHandler appears only in the first lookup.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IBeginDragHandler>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.IBeginDragHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDragHandler>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.IDragHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IEndDragHandler>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.IEndDragHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDropHandler>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.IDropHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IScrollHandler>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.IScrollHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IUpdateSelectedHandler>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.IUpdateSelectedHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ISelectHandler>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.ISelectHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDeselectHandler>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.IDeselectHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IMoveHandler>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.IMoveHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ISubmitHandler>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.ISubmitHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ICancelHandler>(false,new System.Collections.Generic.List<UnityEngine.EventSystems.ICancelHandler>());
        // Graphic implements ICanvasElement, so every Image, RawImage and Text is returned here,
        // along with any other component under ins that implements it.
        ins.GetComponentsInChildren<UnityEngine.UI.ICanvasElement>(false,new System.Collections.Generic.List<UnityEngine.UI.ICanvasElement>());
        ins.GetComponentsInChildren<UnityEngine.ISerializationCallbackReceiver>(false,new System.Collections.Generic.List<UnityEngine.ISerializationCallbackReceiver>());
        // ILayoutElement is implemented by several UI components, LayoutElement among them. A
        // lookup by it gathers everything under ins that takes part in layout sizing, whatever its
        // class.
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutElement>(false,new System.Collections.Generic.List<UnityEngine.UI.ILayoutElement>());
        ins.GetComponentsInChildren<UnityEngine.UI.IClippable>(false,new System.Collections.Generic.List<UnityEngine.UI.IClippable>());
        ins.GetComponentsInChildren<UnityEngine.UI.IMaskable>(false,new System.Collections.Generic.List<UnityEngine.UI.IMaskable>());
        ins.GetComponentsInChildren<UnityEngine.UI.IMaterialModifier>(false,new System.Collections.Generic.List<UnityEngine.UI.IMaterialModifier>());
        // RectMask2D implements IClipper, so a lookup by IClipper returns the RectMask2D
        // components under ins.
        ins.GetComponentsInChildren<UnityEngine.UI.IClipper>(false,new System.Collections.Generic.List<UnityEngine.UI.IClipper>());
        // ILayoutGroup and ILayoutSelfController both extend ILayoutController. Take a
        // HorizontalLayoutGroup and a ContentSizeFitter under ins: a lookup by ILayoutController
        // returns 2, ILayoutGroup returns 1 (the group) and ILayoutSelfController returns 1 (the
        // fitter).
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutGroup>(false,new System.Collections.Generic.List<UnityEngine.UI.ILayoutGroup>());
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutController>(false,new System.Collections.Generic.List<UnityEngine.UI.ILayoutController>());
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutSelfController>(false,new System.Collections.Generic.List<UnityEngine.UI.ILayoutSelfController>());
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutIgnorer>(false,new System.Collections.Generic.List<UnityEngine.UI.ILayoutIgnorer>());
        // BaseMeshEffect implements IMeshModifier, so Shadow, Outline and PositionAsUV1 components
        // are all returned by a lookup on this interface.
        ins.GetComponentsInChildren<UnityEngine.UI.IMeshModifier>(false,new System.Collections.Generic.List<UnityEngine.UI.IMeshModifier>());
        // ILocalizationParamsManager is written with its full namespace, like the other interface
        // lines, so it binds to that exact interface.
        ins.GetComponentsInChildren<I2.Loc.ILocalizationParamsManager>(false,new System.Collections.Generic.List<I2.Loc.ILocalizationParamsManager>());
        // IComparable is a system interface like IEnumerable above. A lookup by it returns the
        // components under ins that implement it, and an empty list if none do.
        ins.GetComponentsInChildren<System.IComparable>(false,new System.Collections.Generic.List<System.IComparable>());
        // _PlanetEffect sits among the interface lines, but its placement has no effect. The line
        // has the same form whether the type is a class or an interface.
        ins.GetComponentsInChildren<_PlanetEffect>(false,new System.Collections.Generic.List<_PlanetEffect>());
        // This lets script code look components up by ILRuntime's CrossBindingAdaptorType. It is
        // the interface ILRuntime adaptor classes implement, so the lookup finds adaptors hosting
        // script-side objects without naming each adaptor class.
        ins.GetComponentsInChildren<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>(false,new System.Collections.Generic.List<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>());
    }
}
