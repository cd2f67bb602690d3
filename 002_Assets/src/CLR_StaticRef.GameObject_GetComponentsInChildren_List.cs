/*
 * Searches one GameObject and its active descendants with GetComponentsInChildren<T>(List<T>) for
 * 296 types: engine components, UnityEngine.UI and EventSystems components, localization and
 * ILRuntime types, the game's own types, and a block of interfaces. Each pair of lines creates an
 * empty List<T> of one type and passes it to the call. The call fills it with every match found.
 * The calls share no state and none reads another's result, so their order does not change what
 * each list receives. The method returns nothing and stores nothing in a field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal partial class CLR_StaticRef
{
    /// <summary>
    /// Performs 296 separate walks of the same subtree, one per type, so the cost grows with both
    /// the number of active objects under ins and the length of this list. If ins is null, the
    /// first call throws NullReferenceException and no later query runs. Any type added to the
    /// sequence must derive from Component or be an interface. Unity rejects other types at run
    /// time with an ArgumentException, which also stops every query after it.
    /// </summary>
    public static void Method_GameObject_GetComponentsInChildren(GameObject ins, List<Component> arg_0)
    {
        // Each query needs a List of exactly its own T, because List<T> is invariant. That is why
        // every type gets a freshly created, empty list rather than sharing one list across calls.
        List<Behaviour> list = new List<Behaviour>();
        // This overload treats includeInactive as false. Components on objects that are inactive
        // in the hierarchy are skipped, but disabled Behaviours on active objects are still
        // returned. Matches come from ins itself as well as its descendants. Behaviour is a base
        // class of Camera, Light, Animator, AudioSource, MonoBehaviour and every UI component
        // below, so one child holding a Camera and one script puts 2 entries here.
        ins.GetComponentsInChildren<Behaviour>(list);
        List<BillboardRenderer> list2 = new List<BillboardRenderer>();
        // BillboardRenderer derives from Renderer, so each match here also shows up in list10 from
        // the Renderer query further down.
        ins.GetComponentsInChildren<BillboardRenderer>(list2);
        List<Camera> list3 = new List<Camera>();
        // Camera derives from Behaviour. A Camera on a disabled component but an active object is
        // still found, because only GameObject activity filters this overload.
        ins.GetComponentsInChildren<Camera>(list3);
        List<FlareLayer> list4 = new List<FlareLayer>();
        ins.GetComponentsInChildren<FlareLayer>(list4);
        List<OcclusionArea> list5 = new List<OcclusionArea>();
        ins.GetComponentsInChildren<OcclusionArea>(list5);
        List<OcclusionPortal> list6 = new List<OcclusionPortal>();
        ins.GetComponentsInChildren<OcclusionPortal>(list6);
        List<MeshFilter> list7 = new List<MeshFilter>();
        // MeshFilter derives from Component directly, not from Behaviour or Renderer. It therefore
        // appears only in this list and in the Transform-independent interface queries it happens
        // to implement, never in list or list10.
        ins.GetComponentsInChildren<MeshFilter>(list7);
        List<SkinnedMeshRenderer> list8 = new List<SkinnedMeshRenderer>();
        ins.GetComponentsInChildren<SkinnedMeshRenderer>(list8);
        List<LensFlare> list9 = new List<LensFlare>();
        ins.GetComponentsInChildren<LensFlare>(list9);
        // Renderer is the shared base of BillboardRenderer, SkinnedMeshRenderer, TrailRenderer,
        // LineRenderer, MeshRenderer, SpriteRenderer and ParticleSystemRenderer. Take a root with
        // a MeshRenderer and a child with a SpriteRenderer. list10 then holds 2, list15 and list27
        // hold 1 each, and list holds 0, since Renderer is not a Behaviour.
        List<Renderer> list10 = new List<Renderer>();
        ins.GetComponentsInChildren<Renderer>(list10);
        List<Projector> list11 = new List<Projector>();
        ins.GetComponentsInChildren<Projector>(list11);
        List<Skybox> list12 = new List<Skybox>();
        ins.GetComponentsInChildren<Skybox>(list12);
        List<TrailRenderer> list13 = new List<TrailRenderer>();
        ins.GetComponentsInChildren<TrailRenderer>(list13);
        List<LineRenderer> list14 = new List<LineRenderer>();
        ins.GetComponentsInChildren<LineRenderer>(list14);
        List<MeshRenderer> list15 = new List<MeshRenderer>();
        ins.GetComponentsInChildren<MeshRenderer>(list15);
        // GUIElement is the base of GUITexture and GUIText. The GUIText query near the end
        // therefore returns a subset of what this one returns.
        List<GUIElement> list16 = new List<GUIElement>();
        ins.GetComponentsInChildren<GUIElement>(list16);
        List<GUITexture> list17 = new List<GUITexture>();
        ins.GetComponentsInChildren<GUITexture>(list17);
        List<GUILayer> list18 = new List<GUILayer>();
        ins.GetComponentsInChildren<GUILayer>(list18);
        List<Light> list19 = new List<Light>();
        ins.GetComponentsInChildren<Light>(list19);
        List<LightProbeGroup> list20 = new List<LightProbeGroup>();
        ins.GetComponentsInChildren<LightProbeGroup>(list20);
        List<LightProbeProxyVolume> list21 = new List<LightProbeProxyVolume>();
        ins.GetComponentsInChildren<LightProbeProxyVolume>(list21);
        List<LODGroup> list22 = new List<LODGroup>();
        ins.GetComponentsInChildren<LODGroup>(list22);
        // MonoBehaviour matches every script component, including all the UnityEngine.UI and
        // EventSystems types queried later. One UI Button therefore lands in this list as well as
        // in its more specific ones.
        List<MonoBehaviour> list23 = new List<MonoBehaviour>();
        ins.GetComponentsInChildren<MonoBehaviour>(list23);
        List<NetworkView> list24 = new List<NetworkView>();
        ins.GetComponentsInChildren<NetworkView>(list24);
        List<RectTransform> list25 = new List<RectTransform>();
        // RectTransform derives from Transform. A UI object's RectTransform is counted both here
        // and in the Transform query below.
        ins.GetComponentsInChildren<RectTransform>(list25);
        List<ReflectionProbe> list26 = new List<ReflectionProbe>();
        ins.GetComponentsInChildren<ReflectionProbe>(list26);
        List<SpriteRenderer> list27 = new List<SpriteRenderer>();
        ins.GetComponentsInChildren<SpriteRenderer>(list27);
        List<Transform> list28 = new List<Transform>();
        // Every GameObject carries exactly one Transform or RectTransform, so this count equals
        // the number of active objects searched. Say ins is active and has children A (active) and
        // B (inactive), and B has an active child C. C is inactive in the hierarchy through B, so
        // list28 holds 2 entries, for ins and A.
        ins.GetComponentsInChildren<Transform>(list28);
        List<WindZone> list29 = new List<WindZone>();
        ins.GetComponentsInChildren<WindZone>(list29);
        List<ParticleSystem> list30 = new List<ParticleSystem>();
        // ParticleSystem and its ParticleSystemRenderer are separate components. The renderer half
        // also counts as a Renderer in list10.
        ins.GetComponentsInChildren<ParticleSystem>(list30);
        List<ParticleSystemRenderer> list31 = new List<ParticleSystemRenderer>();
        ins.GetComponentsInChildren<ParticleSystemRenderer>(list31);
        List<Rigidbody> list32 = new List<Rigidbody>();
        ins.GetComponentsInChildren<Rigidbody>(list32);
        List<Joint> list33 = new List<Joint>();
        // Joint is the base of HingeJoint, SpringJoint, FixedJoint, CharacterJoint and
        // ConfigurableJoint. Each of those joints appears twice: once here and once in its own
        // list.
        ins.GetComponentsInChildren<Joint>(list33);
        List<HingeJoint> list34 = new List<HingeJoint>();
        ins.GetComponentsInChildren<HingeJoint>(list34);
        List<SpringJoint> list35 = new List<SpringJoint>();
        ins.GetComponentsInChildren<SpringJoint>(list35);
        List<FixedJoint> list36 = new List<FixedJoint>();
        ins.GetComponentsInChildren<FixedJoint>(list36);
        List<CharacterJoint> list37 = new List<CharacterJoint>();
        ins.GetComponentsInChildren<CharacterJoint>(list37);
        List<ConfigurableJoint> list38 = new List<ConfigurableJoint>();
        ins.GetComponentsInChildren<ConfigurableJoint>(list38);
        List<ConstantForce> list39 = new List<ConstantForce>();
        ins.GetComponentsInChildren<ConstantForce>(list39);
        List<Collider> list40 = new List<Collider>();
        // Collider is the base of BoxCollider, SphereCollider, MeshCollider, CapsuleCollider,
        // CharacterController, WheelCollider and TerrainCollider. A child with a
        // CharacterController therefore adds 1 entry here and 1 in list45, but none to the
        // Behaviour list, since Collider derives from Component.
        ins.GetComponentsInChildren<Collider>(list40);
        List<BoxCollider> list41 = new List<BoxCollider>();
        ins.GetComponentsInChildren<BoxCollider>(list41);
        List<SphereCollider> list42 = new List<SphereCollider>();
        ins.GetComponentsInChildren<SphereCollider>(list42);
        List<MeshCollider> list43 = new List<MeshCollider>();
        ins.GetComponentsInChildren<MeshCollider>(list43);
        List<CapsuleCollider> list44 = new List<CapsuleCollider>();
        ins.GetComponentsInChildren<CapsuleCollider>(list44);
        List<CharacterController> list45 = new List<CharacterController>();
        ins.GetComponentsInChildren<CharacterController>(list45);
        List<CircleCollider2D> list46 = new List<CircleCollider2D>();
        // The 2D physics types form a separate hierarchy from the 3D ones. A BoxCollider2D never
        // appears in the Collider list, only here and in the Collider2D query.
        ins.GetComponentsInChildren<CircleCollider2D>(list46);
        List<BoxCollider2D> list47 = new List<BoxCollider2D>();
        ins.GetComponentsInChildren<BoxCollider2D>(list47);
        List<Joint2D> list48 = new List<Joint2D>();
        // Joint2D is the base of every 2D joint queried below, and AnchoredJoint2D sits between it
        // and types such as HingeJoint2D and SpringJoint2D. One HingeJoint2D can therefore appear
        // in three lists: list48, list56 and list60.
        ins.GetComponentsInChildren<Joint2D>(list48);
        List<AreaEffector2D> list49 = new List<AreaEffector2D>();
        ins.GetComponentsInChildren<AreaEffector2D>(list49);
        List<PlatformEffector2D> list50 = new List<PlatformEffector2D>();
        ins.GetComponentsInChildren<PlatformEffector2D>(list50);
        List<Rigidbody2D> list51 = new List<Rigidbody2D>();
        ins.GetComponentsInChildren<Rigidbody2D>(list51);
        List<Collider2D> list52 = new List<Collider2D>();
        // Collider2D covers CircleCollider2D, BoxCollider2D, EdgeCollider2D, CapsuleCollider2D and
        // PolygonCollider2D. Its count is at least the sum of those five lists, because those
        // classes all derive from it.
        ins.GetComponentsInChildren<Collider2D>(list52);
        List<EdgeCollider2D> list53 = new List<EdgeCollider2D>();
        ins.GetComponentsInChildren<EdgeCollider2D>(list53);
        List<CapsuleCollider2D> list54 = new List<CapsuleCollider2D>();
        ins.GetComponentsInChildren<CapsuleCollider2D>(list54);
        List<PolygonCollider2D> list55 = new List<PolygonCollider2D>();
        ins.GetComponentsInChildren<PolygonCollider2D>(list55);
        List<AnchoredJoint2D> list56 = new List<AnchoredJoint2D>();
        ins.GetComponentsInChildren<AnchoredJoint2D>(list56);
        List<SpringJoint2D> list57 = new List<SpringJoint2D>();
        ins.GetComponentsInChildren<SpringJoint2D>(list57);
        List<DistanceJoint2D> list58 = new List<DistanceJoint2D>();
        ins.GetComponentsInChildren<DistanceJoint2D>(list58);
        List<FrictionJoint2D> list59 = new List<FrictionJoint2D>();
        ins.GetComponentsInChildren<FrictionJoint2D>(list59);
        List<HingeJoint2D> list60 = new List<HingeJoint2D>();
        ins.GetComponentsInChildren<HingeJoint2D>(list60);
        List<RelativeJoint2D> list61 = new List<RelativeJoint2D>();
        ins.GetComponentsInChildren<RelativeJoint2D>(list61);
        List<SliderJoint2D> list62 = new List<SliderJoint2D>();
        ins.GetComponentsInChildren<SliderJoint2D>(list62);
        List<TargetJoint2D> list63 = new List<TargetJoint2D>();
        ins.GetComponentsInChildren<TargetJoint2D>(list63);
        List<FixedJoint2D> list64 = new List<FixedJoint2D>();
        ins.GetComponentsInChildren<FixedJoint2D>(list64);
        List<WheelJoint2D> list65 = new List<WheelJoint2D>();
        ins.GetComponentsInChildren<WheelJoint2D>(list65);
        List<PhysicsUpdateBehaviour2D> list66 = new List<PhysicsUpdateBehaviour2D>();
        // ConstantForce2D derives from PhysicsUpdateBehaviour2D, and Effector2D is the base of the
        // area, buoyancy, point, surface and platform effectors. An AreaEffector2D is therefore
        // matched by list49 and list68.
        ins.GetComponentsInChildren<PhysicsUpdateBehaviour2D>(list66);
        List<ConstantForce2D> list67 = new List<ConstantForce2D>();
        ins.GetComponentsInChildren<ConstantForce2D>(list67);
        List<Effector2D> list68 = new List<Effector2D>();
        ins.GetComponentsInChildren<Effector2D>(list68);
        List<BuoyancyEffector2D> list69 = new List<BuoyancyEffector2D>();
        ins.GetComponentsInChildren<BuoyancyEffector2D>(list69);
        List<PointEffector2D> list70 = new List<PointEffector2D>();
        ins.GetComponentsInChildren<PointEffector2D>(list70);
        List<SurfaceEffector2D> list71 = new List<SurfaceEffector2D>();
        ins.GetComponentsInChildren<SurfaceEffector2D>(list71);
        List<WheelCollider> list72 = new List<WheelCollider>();
        ins.GetComponentsInChildren<WheelCollider>(list72);
        List<Cloth> list73 = new List<Cloth>();
        ins.GetComponentsInChildren<Cloth>(list73);
        List<UnityEngine.AI.NavMeshAgent> list74 = new List<UnityEngine.AI.NavMeshAgent>();
        // The navigation types live in UnityEngine.AI and are written fully qualified, because the
        // file imports only System, System.Collections.Generic and UnityEngine.
        ins.GetComponentsInChildren<UnityEngine.AI.NavMeshAgent>(list74);
        List<UnityEngine.AI.NavMeshObstacle> list75 = new List<UnityEngine.AI.NavMeshObstacle>();
        ins.GetComponentsInChildren<UnityEngine.AI.NavMeshObstacle>(list75);
        List<UnityEngine.AI.OffMeshLink> list76 = new List<UnityEngine.AI.OffMeshLink>();
        ins.GetComponentsInChildren<UnityEngine.AI.OffMeshLink>(list76);
        List<AudioListener> list77 = new List<AudioListener>();
        ins.GetComponentsInChildren<AudioListener>(list77);
        List<AudioSource> list78 = new List<AudioSource>();
        // AudioSource and the audio filter components are Behaviours. Each one is also counted in
        // list; disabling a filter component does not hide it from these queries.
        ins.GetComponentsInChildren<AudioSource>(list78);
        List<AudioReverbZone> list79 = new List<AudioReverbZone>();
        ins.GetComponentsInChildren<AudioReverbZone>(list79);
        List<AudioLowPassFilter> list80 = new List<AudioLowPassFilter>();
        ins.GetComponentsInChildren<AudioLowPassFilter>(list80);
        List<AudioHighPassFilter> list81 = new List<AudioHighPassFilter>();
        ins.GetComponentsInChildren<AudioHighPassFilter>(list81);
        List<AudioDistortionFilter> list82 = new List<AudioDistortionFilter>();
        ins.GetComponentsInChildren<AudioDistortionFilter>(list82);
        List<AudioEchoFilter> list83 = new List<AudioEchoFilter>();
        ins.GetComponentsInChildren<AudioEchoFilter>(list83);
        List<AudioChorusFilter> list84 = new List<AudioChorusFilter>();
        ins.GetComponentsInChildren<AudioChorusFilter>(list84);
        List<AudioReverbFilter> list85 = new List<AudioReverbFilter>();
        ins.GetComponentsInChildren<AudioReverbFilter>(list85);
        List<Animation> list86 = new List<Animation>();
        ins.GetComponentsInChildren<Animation>(list86);
        List<Animator> list87 = new List<Animator>();
        // Animation and Animator are distinct components. An object using one does not show up in
        // the other's list.
        ins.GetComponentsInChildren<Animator>(list87);
        List<Terrain> list88 = new List<Terrain>();
        ins.GetComponentsInChildren<Terrain>(list88);
        List<Tree> list89 = new List<Tree>();
        ins.GetComponentsInChildren<Tree>(list89);
        List<GUIText> list90 = new List<GUIText>();
        ins.GetComponentsInChildren<GUIText>(list90);
        List<TextMesh> list91 = new List<TextMesh>();
        ins.GetComponentsInChildren<TextMesh>(list91);
        List<Canvas> list92 = new List<Canvas>();
        ins.GetComponentsInChildren<Canvas>(list92);
        List<CanvasGroup> list93 = new List<CanvasGroup>();
        ins.GetComponentsInChildren<CanvasGroup>(list93);
        List<CanvasRenderer> list94 = new List<CanvasRenderer>();
        // Graphic requires a CanvasRenderer. Every Image, RawImage or Text found later has a
        // CanvasRenderer on the same object, so list94 is never smaller than the number of
        // distinct objects holding a Graphic.
        ins.GetComponentsInChildren<CanvasRenderer>(list94);
        List<TerrainCollider> list95 = new List<TerrainCollider>();
        ins.GetComponentsInChildren<TerrainCollider>(list95);
        List<UnityEngine.Networking.Match.NetworkMatch> list96 = new List<UnityEngine.Networking.Match.NetworkMatch>();
        // The Networking.Match and EventSystems types are fully qualified for the same reason as
        // the AI types: their namespaces are not imported in this file.
        ins.GetComponentsInChildren<UnityEngine.Networking.Match.NetworkMatch>(list96);
        List<UnityEngine.EventSystems.EventSystem> list97 = new List<UnityEngine.EventSystems.EventSystem>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.EventSystem>(list97);
        List<UnityEngine.EventSystems.EventTrigger> list98 = new List<UnityEngine.EventSystems.EventTrigger>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.EventTrigger>(list98);
        List<UnityEngine.EventSystems.UIBehaviour> list99 = new List<UnityEngine.EventSystems.UIBehaviour>();
        // UIBehaviour is the common base of the EventSystems and UnityEngine.UI components queried
        // from here through the layout and effect types. For those built-in types, this list is a
        // superset of their individual lists.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.UIBehaviour>(list99);
        List<UnityEngine.EventSystems.BaseInput> list100 = new List<UnityEngine.EventSystems.BaseInput>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseInput>(list100);
        List<UnityEngine.EventSystems.BaseInputModule> list101 = new List<UnityEngine.EventSystems.BaseInputModule>();
        // StandaloneInputModule derives from PointerInputModule, which derives from
        // BaseInputModule. A single StandaloneInputModule therefore fills list101, list102 and
        // list103.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseInputModule>(list101);
        List<UnityEngine.EventSystems.PointerInputModule> list102 = new List<UnityEngine.EventSystems.PointerInputModule>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.PointerInputModule>(list102);
        List<UnityEngine.EventSystems.StandaloneInputModule> list103 = new List<UnityEngine.EventSystems.StandaloneInputModule>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.StandaloneInputModule>(list103);
        List<UnityEngine.EventSystems.BaseRaycaster> list104 = new List<UnityEngine.EventSystems.BaseRaycaster>();
        // BaseRaycaster is the base of PhysicsRaycaster, of Physics2DRaycaster (which derives from
        // PhysicsRaycaster), and of GraphicRaycaster further down. A Physics2DRaycaster is counted
        // in three raycaster lists.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseRaycaster>(list104);
        List<UnityEngine.EventSystems.Physics2DRaycaster> list105 = new List<UnityEngine.EventSystems.Physics2DRaycaster>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.Physics2DRaycaster>(list105);
        List<UnityEngine.EventSystems.PhysicsRaycaster> list106 = new List<UnityEngine.EventSystems.PhysicsRaycaster>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.PhysicsRaycaster>(list106);
        List<UnityEngine.UI.Button> list107 = new List<UnityEngine.UI.Button>();
        // A single Button shows how one component reaches many lists. Its class chain Button →
        // Selectable → UIBehaviour → MonoBehaviour → Behaviour places it in five class lists. Its
        // interfaces add it to the IPointerClickHandler, ISubmitHandler and IEventSystemHandler
        // lists and to the other handler lists that Selectable implements.
        ins.GetComponentsInChildren<UnityEngine.UI.Button>(list107);
        List<UnityEngine.UI.Dropdown> list108 = new List<UnityEngine.UI.Dropdown>();
        ins.GetComponentsInChildren<UnityEngine.UI.Dropdown>(list108);
        List<UnityEngine.UI.Graphic> list109 = new List<UnityEngine.UI.Graphic>();
        // Image, RawImage and Text derive from MaskableGraphic, which derives from Graphic. One
        // Image is counted in list109, list111 and list114.
        ins.GetComponentsInChildren<UnityEngine.UI.Graphic>(list109);
        List<UnityEngine.UI.GraphicRaycaster> list110 = new List<UnityEngine.UI.GraphicRaycaster>();
        ins.GetComponentsInChildren<UnityEngine.UI.GraphicRaycaster>(list110);
        List<UnityEngine.UI.Image> list111 = new List<UnityEngine.UI.Image>();
        ins.GetComponentsInChildren<UnityEngine.UI.Image>(list111);
        List<UnityEngine.UI.InputField> list112 = new List<UnityEngine.UI.InputField>();
        ins.GetComponentsInChildren<UnityEngine.UI.InputField>(list112);
        List<UnityEngine.UI.Mask> list113 = new List<UnityEngine.UI.Mask>();
        ins.GetComponentsInChildren<UnityEngine.UI.Mask>(list113);
        List<UnityEngine.UI.MaskableGraphic> list114 = new List<UnityEngine.UI.MaskableGraphic>();
        ins.GetComponentsInChildren<UnityEngine.UI.MaskableGraphic>(list114);
        List<UnityEngine.UI.RawImage> list115 = new List<UnityEngine.UI.RawImage>();
        ins.GetComponentsInChildren<UnityEngine.UI.RawImage>(list115);
        List<UnityEngine.UI.RectMask2D> list116 = new List<UnityEngine.UI.RectMask2D>();
        // RectMask2D and Mask are unrelated classes. A Mask is not returned here, and a RectMask2D
        // is not returned by the Mask query.
        ins.GetComponentsInChildren<UnityEngine.UI.RectMask2D>(list116);
        List<UnityEngine.UI.Scrollbar> list117 = new List<UnityEngine.UI.Scrollbar>();
        ins.GetComponentsInChildren<UnityEngine.UI.Scrollbar>(list117);
        List<UnityEngine.UI.ScrollRect> list118 = new List<UnityEngine.UI.ScrollRect>();
        ins.GetComponentsInChildren<UnityEngine.UI.ScrollRect>(list118);
        List<UnityEngine.UI.Selectable> list119 = new List<UnityEngine.UI.Selectable>();
        // Selectable is the base of Button, Dropdown, InputField, Scrollbar, Slider and Toggle.
        // Its count equals the total of those lists plus any other Selectable subclasses present.
        ins.GetComponentsInChildren<UnityEngine.UI.Selectable>(list119);
        List<UnityEngine.UI.Slider> list120 = new List<UnityEngine.UI.Slider>();
        ins.GetComponentsInChildren<UnityEngine.UI.Slider>(list120);
        List<UnityEngine.UI.Text> list121 = new List<UnityEngine.UI.Text>();
        ins.GetComponentsInChildren<UnityEngine.UI.Text>(list121);
        List<UnityEngine.UI.Toggle> list122 = new List<UnityEngine.UI.Toggle>();
        ins.GetComponentsInChildren<UnityEngine.UI.Toggle>(list122);
        List<UnityEngine.UI.ToggleGroup> list123 = new List<UnityEngine.UI.ToggleGroup>();
        ins.GetComponentsInChildren<UnityEngine.UI.ToggleGroup>(list123);
        List<UnityEngine.UI.AspectRatioFitter> list124 = new List<UnityEngine.UI.AspectRatioFitter>();
        ins.GetComponentsInChildren<UnityEngine.UI.AspectRatioFitter>(list124);
        List<UnityEngine.UI.CanvasScaler> list125 = new List<UnityEngine.UI.CanvasScaler>();
        ins.GetComponentsInChildren<UnityEngine.UI.CanvasScaler>(list125);
        List<UnityEngine.UI.ContentSizeFitter> list126 = new List<UnityEngine.UI.ContentSizeFitter>();
        ins.GetComponentsInChildren<UnityEngine.UI.ContentSizeFitter>(list126);
        List<UnityEngine.UI.GridLayoutGroup> list127 = new List<UnityEngine.UI.GridLayoutGroup>();
        ins.GetComponentsInChildren<UnityEngine.UI.GridLayoutGroup>(list127);
        List<UnityEngine.UI.HorizontalLayoutGroup> list128 = new List<UnityEngine.UI.HorizontalLayoutGroup>();
        ins.GetComponentsInChildren<UnityEngine.UI.HorizontalLayoutGroup>(list128);
        List<UnityEngine.UI.HorizontalOrVerticalLayoutGroup> list129 = new List<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
        // HorizontalLayoutGroup and VerticalLayoutGroup derive from
        // HorizontalOrVerticalLayoutGroup, which derives from LayoutGroup. GridLayoutGroup derives
        // from LayoutGroup directly. A grid therefore appears in list127 and list131 but not in
        // list129.
        ins.GetComponentsInChildren<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(list129);
        List<UnityEngine.UI.LayoutElement> list130 = new List<UnityEngine.UI.LayoutElement>();
        ins.GetComponentsInChildren<UnityEngine.UI.LayoutElement>(list130);
        List<UnityEngine.UI.LayoutGroup> list131 = new List<UnityEngine.UI.LayoutGroup>();
        ins.GetComponentsInChildren<UnityEngine.UI.LayoutGroup>(list131);
        List<UnityEngine.UI.VerticalLayoutGroup> list132 = new List<UnityEngine.UI.VerticalLayoutGroup>();
        ins.GetComponentsInChildren<UnityEngine.UI.VerticalLayoutGroup>(list132);
        List<UnityEngine.UI.BaseMeshEffect> list133 = new List<UnityEngine.UI.BaseMeshEffect>();
        ins.GetComponentsInChildren<UnityEngine.UI.BaseMeshEffect>(list133);
        List<UnityEngine.UI.Outline> list134 = new List<UnityEngine.UI.Outline>();
        // Outline derives from Shadow, and both derive from BaseMeshEffect. One Outline is matched
        // by list133, list134 and list136, while a plain Shadow is matched only by list133 and
        // list136.
        ins.GetComponentsInChildren<UnityEngine.UI.Outline>(list134);
        List<UnityEngine.UI.PositionAsUV1> list135 = new List<UnityEngine.UI.PositionAsUV1>();
        ins.GetComponentsInChildren<UnityEngine.UI.PositionAsUV1>(list135);
        List<UnityEngine.UI.Shadow> list136 = new List<UnityEngine.UI.Shadow>();
        ins.GetComponentsInChildren<UnityEngine.UI.Shadow>(list136);
        List<BuglyInit> list137 = new List<BuglyInit>();
        // The types from here on are declared outside UnityEngine, apart from the interface block.
        // Each still has to meet the rule on the method: it must be a Component type or an
        // interface, or its call throws at run time.
        ins.GetComponentsInChildren<BuglyInit>(list137);
        List<EZCameraShake.CameraShaker> list138 = new List<EZCameraShake.CameraShaker>();
        ins.GetComponentsInChildren<EZCameraShake.CameraShaker>(list138);
        List<I2.CoroutineManager> list139 = new List<I2.CoroutineManager>();
        // I2.CoroutineManager and I2.Loc.CoroutineManager share a simple name in different
        // namespaces. Full qualification keeps them apart, and each query matches only instances
        // of its own class and its subclasses.
        ins.GetComponentsInChildren<I2.CoroutineManager>(list139);
        List<I2.Loc.CoroutineManager> list140 = new List<I2.Loc.CoroutineManager>();
        ins.GetComponentsInChildren<I2.Loc.CoroutineManager>(list140);
        List<I2.Loc.LanguageSource> list141 = new List<I2.Loc.LanguageSource>();
        ins.GetComponentsInChildren<I2.Loc.LanguageSource>(list141);
        List<I2.Loc.Localize> list142 = new List<I2.Loc.Localize>();
        ins.GetComponentsInChildren<I2.Loc.Localize>(list142);
        List<I2.Loc.LocalizeDropdown> list143 = new List<I2.Loc.LocalizeDropdown>();
        ins.GetComponentsInChildren<I2.Loc.LocalizeDropdown>(list143);
        List<I2.Loc.AutoChangeCultureInfo> list144 = new List<I2.Loc.AutoChangeCultureInfo>();
        ins.GetComponentsInChildren<I2.Loc.AutoChangeCultureInfo>(list144);
        List<I2.Loc.LocalizationParamsManager> list145 = new List<I2.Loc.LocalizationParamsManager>();
        ins.GetComponentsInChildren<I2.Loc.LocalizationParamsManager>(list145);
        List<I2.Loc.RegisterGlobalParameters> list146 = new List<I2.Loc.RegisterGlobalParameters>();
        ins.GetComponentsInChildren<I2.Loc.RegisterGlobalParameters>(list146);
        List<I2.Loc.ResourceManager> list147 = new List<I2.Loc.ResourceManager>();
        ins.GetComponentsInChildren<I2.Loc.ResourceManager>(list147);
        List<I2.Loc.SetLanguage> list148 = new List<I2.Loc.SetLanguage>();
        ins.GetComponentsInChildren<I2.Loc.SetLanguage>(list148);
        List<AudioManager> list149 = new List<AudioManager>();
        ins.GetComponentsInChildren<AudioManager>(list149);
        List<SoundTrigger> list150 = new List<SoundTrigger>();
        ins.GetComponentsInChildren<SoundTrigger>(list150);
        List<WeaponController> list151 = new List<WeaponController>();
        ins.GetComponentsInChildren<WeaponController>(list151);
        List<_BattleEffectSystem> list152 = new List<_BattleEffectSystem>();
        ins.GetComponentsInChildren<_BattleEffectSystem>(list152);
        List<_BattlePreload> list153 = new List<_BattlePreload>();
        ins.GetComponentsInChildren<_BattlePreload>(list153);
        List<_BattleShipUi> list154 = new List<_BattleShipUi>();
        ins.GetComponentsInChildren<_BattleShipUi>(list154);
        List<BlurBg> list155 = new List<BlurBg>();
        ins.GetComponentsInChildren<BlurBg>(list155);
        List<BlurEffect> list156 = new List<BlurEffect>();
        ins.GetComponentsInChildren<BlurEffect>(list156);
        List<ObjectGroup> list157 = new List<ObjectGroup>();
        ins.GetComponentsInChildren<ObjectGroup>(list157);
        List<_AssetsManager> list158 = new List<_AssetsManager>();
        ins.GetComponentsInChildren<_AssetsManager>(list158);
        List<__Game__> list159 = new List<__Game__>();
        // The underscore-prefixed names are ordinary type identifiers. Each query returns
        // instances of exactly that class or classes derived from it.
        ins.GetComponentsInChildren<__Game__>(list159);
        List<_ChangePlayerImg> list160 = new List<_ChangePlayerImg>();
        ins.GetComponentsInChildren<_ChangePlayerImg>(list160);
        List<_Login> list161 = new List<_Login>();
        ins.GetComponentsInChildren<_Login>(list161);
        List<_LoginBg> list162 = new List<_LoginBg>();
        ins.GetComponentsInChildren<_LoginBg>(list162);
        List<_LoginLogo> list163 = new List<_LoginLogo>();
        ins.GetComponentsInChildren<_LoginLogo>(list163);
        List<_Notice> list164 = new List<_Notice>();
        ins.GetComponentsInChildren<_Notice>(list164);
        List<_OpDirector> list165 = new List<_OpDirector>();
        ins.GetComponentsInChildren<_OpDirector>(list165);
        List<_ServerListItem> list166 = new List<_ServerListItem>();
        ins.GetComponentsInChildren<_ServerListItem>(list166);
        List<_ServerNotice> list167 = new List<_ServerNotice>();
        ins.GetComponentsInChildren<_ServerNotice>(list167);
        List<_StartAnimation> list168 = new List<_StartAnimation>();
        ins.GetComponentsInChildren<_StartAnimation>(list168);
        List<_SwitchServerList> list169 = new List<_SwitchServerList>();
        ins.GetComponentsInChildren<_SwitchServerList>(list169);
        List<AlwaysLookAtNextPosition> list170 = new List<AlwaysLookAtNextPosition>();
        ins.GetComponentsInChildren<AlwaysLookAtNextPosition>(list170);
        List<CameraShakerController> list171 = new List<CameraShakerController>();
        ins.GetComponentsInChildren<CameraShakerController>(list171);
        List<Delay> list172 = new List<Delay>();
        ins.GetComponentsInChildren<Delay>(list172);
        List<DelayDestroy> list173 = new List<DelayDestroy>();
        ins.GetComponentsInChildren<DelayDestroy>(list173);
        List<EffectOrderUtil> list174 = new List<EffectOrderUtil>();
        ins.GetComponentsInChildren<EffectOrderUtil>(list174);
        List<EffectTextGradient> list175 = new List<EffectTextGradient>();
        ins.GetComponentsInChildren<EffectTextGradient>(list175);
        List<ModelAlpha> list176 = new List<ModelAlpha>();
        ins.GetComponentsInChildren<ModelAlpha>(list176);
        List<MovingTracker> list177 = new List<MovingTracker>();
        ins.GetComponentsInChildren<MovingTracker>(list177);
        List<Orbit2D> list178 = new List<Orbit2D>();
        ins.GetComponentsInChildren<Orbit2D>(list178);
        List<PrefabLightmapData> list179 = new List<PrefabLightmapData>();
        ins.GetComponentsInChildren<PrefabLightmapData>(list179);
        List<ShipDie> list180 = new List<ShipDie>();
        ins.GetComponentsInChildren<ShipDie>(list180);
        List<StarFlickering_world> list181 = new List<StarFlickering_world>();
        ins.GetComponentsInChildren<StarFlickering_world>(list181);
        List<TouchRotateModel> list182 = new List<TouchRotateModel>();
        ins.GetComponentsInChildren<TouchRotateModel>(list182);
        List<UIDepth> list183 = new List<UIDepth>();
        ins.GetComponentsInChildren<UIDepth>(list183);
        List<_AnimationRandomDelay> list184 = new List<_AnimationRandomDelay>();
        ins.GetComponentsInChildren<_AnimationRandomDelay>(list184);
        List<_AnimatorContinueOnEnable> list185 = new List<_AnimatorContinueOnEnable>();
        ins.GetComponentsInChildren<_AnimatorContinueOnEnable>(list185);
        List<_BillBoard> list186 = new List<_BillBoard>();
        ins.GetComponentsInChildren<_BillBoard>(list186);
        List<_BillBoard_UpdatePerFrame> list187 = new List<_BillBoard_UpdatePerFrame>();
        ins.GetComponentsInChildren<_BillBoard_UpdatePerFrame>(list187);
        List<_CameraMove> list188 = new List<_CameraMove>();
        ins.GetComponentsInChildren<_CameraMove>(list188);
        List<_CameraMove_Galaxy> list189 = new List<_CameraMove_Galaxy>();
        ins.GetComponentsInChildren<_CameraMove_Galaxy>(list189);
        List<_ItemVisibleSetting> list190 = new List<_ItemVisibleSetting>();
        ins.GetComponentsInChildren<_ItemVisibleSetting>(list190);
        List<_WorldTouchPanel> list191 = new List<_WorldTouchPanel>();
        ins.GetComponentsInChildren<_WorldTouchPanel>(list191);
        List<TimeManager> list192 = new List<TimeManager>();
        ins.GetComponentsInChildren<TimeManager>(list192);
        List<TouchDrag> list193 = new List<TouchDrag>();
        ins.GetComponentsInChildren<TouchDrag>(list193);
        List<UpdateManager> list194 = new List<UpdateManager>();
        ins.GetComponentsInChildren<UpdateManager>(list194);
        List<_CityTouchMove> list195 = new List<_CityTouchMove>();
        ins.GetComponentsInChildren<_CityTouchMove>(list195);
        List<_Downloader> list196 = new List<_Downloader>();
        ins.GetComponentsInChildren<_Downloader>(list196);
        List<_ModelClickable> list197 = new List<_ModelClickable>();
        ins.GetComponentsInChildren<_ModelClickable>(list197);
        List<_SubTitle> list198 = new List<_SubTitle>();
        ins.GetComponentsInChildren<_SubTitle>(list198);
        List<CameraToSpaceScroll> list199 = new List<CameraToSpaceScroll>();
        ins.GetComponentsInChildren<CameraToSpaceScroll>(list199);
        List<_LightPotRunner> list200 = new List<_LightPotRunner>();
        ins.GetComponentsInChildren<_LightPotRunner>(list200);
        List<_PirateAnim> list201 = new List<_PirateAnim>();
        ins.GetComponentsInChildren<_PirateAnim>(list201);
        List<_TextCountNum> list202 = new List<_TextCountNum>();
        ins.GetComponentsInChildren<_TextCountNum>(list202);
        List<_TextCountNumber> list203 = new List<_TextCountNumber>();
        ins.GetComponentsInChildren<_TextCountNumber>(list203);
        List<_TextCountTime> list204 = new List<_TextCountTime>();
        ins.GetComponentsInChildren<_TextCountTime>(list204);
        List<SetGridVisible> list205 = new List<SetGridVisible>();
        ins.GetComponentsInChildren<SetGridVisible>(list205);
        List<ImageShine> list206 = new List<ImageShine>();
        ins.GetComponentsInChildren<ImageShine>(list206);
        List<_SBG_broadcast> list207 = new List<_SBG_broadcast>();
        ins.GetComponentsInChildren<_SBG_broadcast>(list207);
        List<_SBG_fleetShip> list208 = new List<_SBG_fleetShip>();
        ins.GetComponentsInChildren<_SBG_fleetShip>(list208);
        List<_SBG_joinPanel> list209 = new List<_SBG_joinPanel>();
        ins.GetComponentsInChildren<_SBG_joinPanel>(list209);
        List<_SBG_planetPanel> list210 = new List<_SBG_planetPanel>();
        ins.GetComponentsInChildren<_SBG_planetPanel>(list210);
        List<_SpaceBattleGuide> list211 = new List<_SpaceBattleGuide>();
        ins.GetComponentsInChildren<_SpaceBattleGuide>(list211);
        List<_AreaBoard> list212 = new List<_AreaBoard>();
        ins.GetComponentsInChildren<_AreaBoard>(list212);
        List<_BaseWarpEffectControl> list213 = new List<_BaseWarpEffectControl>();
        ins.GetComponentsInChildren<_BaseWarpEffectControl>(list213);
        List<_FleetLine> list214 = new List<_FleetLine>();
        ins.GetComponentsInChildren<_FleetLine>(list214);
        List<_GalaxyRotate> list215 = new List<_GalaxyRotate>();
        ins.GetComponentsInChildren<_GalaxyRotate>(list215);
        List<_Galaxy_NameTag> list216 = new List<_Galaxy_NameTag>();
        ins.GetComponentsInChildren<_Galaxy_NameTag>(list216);
        List<_SpaceScroll> list217 = new List<_SpaceScroll>();
        ins.GetComponentsInChildren<_SpaceScroll>(list217);
        List<_WorldMeteor> list218 = new List<_WorldMeteor>();
        ins.GetComponentsInChildren<_WorldMeteor>(list218);
        List<HelloWorld> list219 = new List<HelloWorld>();
        ins.GetComponentsInChildren<HelloWorld>(list219);
        List<Invocation> list220 = new List<Invocation>();
        ins.GetComponentsInChildren<Invocation>(list220);
        List<DelegateDemo> list221 = new List<DelegateDemo>();
        ins.GetComponentsInChildren<DelegateDemo>(list221);
        List<Inheritance> list222 = new List<Inheritance>();
        ins.GetComponentsInChildren<Inheritance>(list222);
        List<CLRRedirectionDemo> list223 = new List<CLRRedirectionDemo>();
        ins.GetComponentsInChildren<CLRRedirectionDemo>(list223);
        List<CoroutineDemo> list224 = new List<CoroutineDemo>();
        ins.GetComponentsInChildren<CoroutineDemo>(list224);
        List<MonoBehaviourAdapter.Adaptor> list225 = new List<MonoBehaviourAdapter.Adaptor>();
        // Adaptor is a type nested in MonoBehaviourAdapter, so it is named through its outer type.
        // Subclasses of Adaptor found on the objects are also returned here.
        ins.GetComponentsInChildren<MonoBehaviourAdapter.Adaptor>(list225);
        List<MonoBehaviourDemo> list226 = new List<MonoBehaviourDemo>();
        ins.GetComponentsInChildren<MonoBehaviourDemo>(list226);
        List<ReflectionDemo> list227 = new List<ReflectionDemo>();
        ins.GetComponentsInChildren<ReflectionDemo>(list227);
        List<LitJsonDemo> list228 = new List<LitJsonDemo>();
        ins.GetComponentsInChildren<LitJsonDemo>(list228);
        List<ValueTypeBindingDemo> list229 = new List<ValueTypeBindingDemo>();
        ins.GetComponentsInChildren<ValueTypeBindingDemo>(list229);
        List<CameraManager> list230 = new List<CameraManager>();
        ins.GetComponentsInChildren<CameraManager>(list230);
        List<_Scheduler> list231 = new List<_Scheduler>();
        ins.GetComponentsInChildren<_Scheduler>(list231);
        List<FeatureSwitch> list232 = new List<FeatureSwitch>();
        ins.GetComponentsInChildren<FeatureSwitch>(list232);
        List<_LoadingProfiler> list233 = new List<_LoadingProfiler>();
        ins.GetComponentsInChildren<_LoadingProfiler>(list233);
        List<QuickLocalize> list234 = new List<QuickLocalize>();
        ins.GetComponentsInChildren<QuickLocalize>(list234);
        List<_JDHttp> list235 = new List<_JDHttp>();
        ins.GetComponentsInChildren<_JDHttp>(list235);
        List<_JDSocketManager> list236 = new List<_JDSocketManager>();
        ins.GetComponentsInChildren<_JDSocketManager>(list236);
        List<_NetworkLoading> list237 = new List<_NetworkLoading>();
        ins.GetComponentsInChildren<_NetworkLoading>(list237);
        List<_TouchBlockLayer> list238 = new List<_TouchBlockLayer>();
        ins.GetComponentsInChildren<_TouchBlockLayer>(list238);
        List<LocalAccount> list239 = new List<LocalAccount>();
        ins.GetComponentsInChildren<LocalAccount>(list239);
        List<SDKInterface> list240 = new List<SDKInterface>();
        ins.GetComponentsInChildren<SDKInterface>(list240);
        List<CameraAdapt> list241 = new List<CameraAdapt>();
        ins.GetComponentsInChildren<CameraAdapt>(list241);
        List<ContinuousSlider> list242 = new List<ContinuousSlider>();
        ins.GetComponentsInChildren<ContinuousSlider>(list242);
        List<UnityEngine.UI.EmptyButton> list243 = new List<UnityEngine.UI.EmptyButton>();
        // EmptyButton is referenced through the UnityEngine.UI namespace like the built-in UI
        // types. The query matches it by its exact type and subclasses, regardless of namespace.
        ins.GetComponentsInChildren<UnityEngine.UI.EmptyButton>(list243);
        List<InputFieldLimit> list244 = new List<InputFieldLimit>();
        ins.GetComponentsInChildren<InputFieldLimit>(list244);
        List<JDCanvasScaler> list245 = new List<JDCanvasScaler>();
        ins.GetComponentsInChildren<JDCanvasScaler>(list245);
        List<Text4Coord> list246 = new List<Text4Coord>();
        ins.GetComponentsInChildren<Text4Coord>(list246);
        List<TextUnderLine> list247 = new List<TextUnderLine>();
        ins.GetComponentsInChildren<TextUnderLine>(list247);
        List<UIPolygon> list248 = new List<UIPolygon>();
        ins.GetComponentsInChildren<UIPolygon>(list248);
        List<CameraRotateRound> list249 = new List<CameraRotateRound>();
        ins.GetComponentsInChildren<CameraRotateRound>(list249);
        List<_AlertError> list250 = new List<_AlertError>();
        ins.GetComponentsInChildren<_AlertError>(list250);
        List<_AlertLoading> list251 = new List<_AlertLoading>();
        ins.GetComponentsInChildren<_AlertLoading>(list251);
        List<_AlertOk> list252 = new List<_AlertOk>();
        ins.GetComponentsInChildren<_AlertOk>(list252);
        List<_AlertYesNo> list253 = new List<_AlertYesNo>();
        ins.GetComponentsInChildren<_AlertYesNo>(list253);
        List<_AlertYesNoWithPrompt> list254 = new List<_AlertYesNoWithPrompt>();
        ins.GetComponentsInChildren<_AlertYesNoWithPrompt>(list254);
        List<_FpsCounter> list255 = new List<_FpsCounter>();
        ins.GetComponentsInChildren<_FpsCounter>(list255);
        List<_Hint> list256 = new List<_Hint>();
        ins.GetComponentsInChildren<_Hint>(list256);
        List<_HintOld> list257 = new List<_HintOld>();
        ins.GetComponentsInChildren<_HintOld>(list257);
        List<_ListItem> list258 = new List<_ListItem>();
        ins.GetComponentsInChildren<_ListItem>(list258);
        List<_ListView> list259 = new List<_ListView>();
        ins.GetComponentsInChildren<_ListView>(list259);
        List<TestTemplate> list260 = new List<TestTemplate>();
        // TestTemplate is the last class query. From the next line to the end, almost every T is
        // an interface, which Unity matches against the interfaces each component's class
        // implements.
        ins.GetComponentsInChildren<TestTemplate>(list260);
        List<System.Collections.IEnumerable> list261 = new List<System.Collections.IEnumerable>();
        // Transform implements IEnumerable, which enumerates its children. Every Transform or
        // RectTransform found in list28 is therefore also found here. In the earlier example with
        // ins and A active, list261 holds at least those 2 Transforms, plus any other component
        // whose class implements IEnumerable.
        ins.GetComponentsInChildren<System.Collections.IEnumerable>(list261);
        List<UnityEngine.ICanvasRaycastFilter> list262 = new List<UnityEngine.ICanvasRaycastFilter>();
        // ICanvasRaycastFilter is implemented by Image and by Mask, among others. An object with
        // both contributes 2 entries here.
        ins.GetComponentsInChildren<UnityEngine.ICanvasRaycastFilter>(list262);
        List<UnityEngine.EventSystems.IPointerEnterHandler> list263 = new List<UnityEngine.EventSystems.IPointerEnterHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerEnterHandler>(list263);
        List<UnityEngine.EventSystems.IEventSystemHandler> list264 = new List<UnityEngine.EventSystems.IEventSystemHandler>();
        // The pointer, drag, selection, move, submit and cancel handler interfaces queried in this
        // block all extend IEventSystemHandler. Anything found by list263 through list280 is also
        // found here, counted once per component.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IEventSystemHandler>(list264);
        List<UnityEngine.EventSystems.IPointerExitHandler> list265 = new List<UnityEngine.EventSystems.IPointerExitHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerExitHandler>(list265);
        List<UnityEngine.EventSystems.IPointerDownHandler> list266 = new List<UnityEngine.EventSystems.IPointerDownHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerDownHandler>(list266);
        List<UnityEngine.EventSystems.IPointerUpHandler> list267 = new List<UnityEngine.EventSystems.IPointerUpHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerUpHandler>(list267);
        List<UnityEngine.EventSystems.IPointerClickHandler> list268 = new List<UnityEngine.EventSystems.IPointerClickHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerClickHandler>(list268);
        List<UnityEngine.EventSystems.IInitializePotentialDragHandler> list269 = new List<UnityEngine.EventSystems.IInitializePotentialDragHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IInitializePotentialDragHandler>(list269);
        List<UnityEngine.EventSystems.IBeginDragHandler> list270 = new List<UnityEngine.EventSystems.IBeginDragHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IBeginDragHandler>(list270);
        List<UnityEngine.EventSystems.IDragHandler> list271 = new List<UnityEngine.EventSystems.IDragHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDragHandler>(list271);
        List<UnityEngine.EventSystems.IEndDragHandler> list272 = new List<UnityEngine.EventSystems.IEndDragHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IEndDragHandler>(list272);
        List<UnityEngine.EventSystems.IDropHandler> list273 = new List<UnityEngine.EventSystems.IDropHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDropHandler>(list273);
        List<UnityEngine.EventSystems.IScrollHandler> list274 = new List<UnityEngine.EventSystems.IScrollHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IScrollHandler>(list274);
        List<UnityEngine.EventSystems.IUpdateSelectedHandler> list275 = new List<UnityEngine.EventSystems.IUpdateSelectedHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IUpdateSelectedHandler>(list275);
        List<UnityEngine.EventSystems.ISelectHandler> list276 = new List<UnityEngine.EventSystems.ISelectHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ISelectHandler>(list276);
        List<UnityEngine.EventSystems.IDeselectHandler> list277 = new List<UnityEngine.EventSystems.IDeselectHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDeselectHandler>(list277);
        List<UnityEngine.EventSystems.IMoveHandler> list278 = new List<UnityEngine.EventSystems.IMoveHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IMoveHandler>(list278);
        List<UnityEngine.EventSystems.ISubmitHandler> list279 = new List<UnityEngine.EventSystems.ISubmitHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ISubmitHandler>(list279);
        List<UnityEngine.EventSystems.ICancelHandler> list280 = new List<UnityEngine.EventSystems.ICancelHandler>();
        // A component implementing several handler interfaces appears once in each matching list.
        // A Selectable, for example, is found by the enter, exit, down, up, select, deselect and
        // move handler queries.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ICancelHandler>(list280);
        List<UnityEngine.UI.ICanvasElement> list281 = new List<UnityEngine.UI.ICanvasElement>();
        // Graphic implements ICanvasElement, so every Image, RawImage and Text already counted in
        // list109 is counted again here.
        ins.GetComponentsInChildren<UnityEngine.UI.ICanvasElement>(list281);
        List<UnityEngine.ISerializationCallbackReceiver> list282 = new List<UnityEngine.ISerializationCallbackReceiver>();
        // Image implements ISerializationCallbackReceiver, so each Image contributes to this list
        // as well as to the UI class lists above.
        ins.GetComponentsInChildren<UnityEngine.ISerializationCallbackReceiver>(list282);
        List<UnityEngine.UI.ILayoutElement> list283 = new List<UnityEngine.UI.ILayoutElement>();
        // Image and Text implement ILayoutElement, as do LayoutElement and LayoutGroup. One
        // LayoutGroup object can therefore appear in this list and in the layout controller lists
        // below.
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutElement>(list283);
        List<UnityEngine.UI.IClippable> list284 = new List<UnityEngine.UI.IClippable>();
        ins.GetComponentsInChildren<UnityEngine.UI.IClippable>(list284);
        List<UnityEngine.UI.IMaskable> list285 = new List<UnityEngine.UI.IMaskable>();
        // MaskableGraphic implements IClippable, IMaskable and IMaterialModifier, so one Image
        // fills list284, list285 and list286. Mask also implements IMaterialModifier, and
        // RectMask2D implements IClipper, which feeds list287.
        ins.GetComponentsInChildren<UnityEngine.UI.IMaskable>(list285);
        List<UnityEngine.UI.IMaterialModifier> list286 = new List<UnityEngine.UI.IMaterialModifier>();
        ins.GetComponentsInChildren<UnityEngine.UI.IMaterialModifier>(list286);
        List<UnityEngine.UI.IClipper> list287 = new List<UnityEngine.UI.IClipper>();
        ins.GetComponentsInChildren<UnityEngine.UI.IClipper>(list287);
        List<UnityEngine.UI.ILayoutGroup> list288 = new List<UnityEngine.UI.ILayoutGroup>();
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutGroup>(list288);
        List<UnityEngine.UI.ILayoutController> list289 = new List<UnityEngine.UI.ILayoutController>();
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutController>(list289);
        List<UnityEngine.UI.ILayoutSelfController> list290 = new List<UnityEngine.UI.ILayoutSelfController>();
        // ILayoutGroup and ILayoutSelfController both extend ILayoutController. LayoutGroup
        // subclasses reach list288 and list289. ContentSizeFitter and AspectRatioFitter reach
        // list290 and list289. LayoutElement implements ILayoutIgnorer and reaches list291.
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutSelfController>(list290);
        List<UnityEngine.UI.ILayoutIgnorer> list291 = new List<UnityEngine.UI.ILayoutIgnorer>();
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutIgnorer>(list291);
        List<UnityEngine.UI.IMeshModifier> list292 = new List<UnityEngine.UI.IMeshModifier>();
        // BaseMeshEffect implements IMeshModifier, so Shadow, Outline and PositionAsUV1 instances
        // found earlier are matched again here.
        ins.GetComponentsInChildren<UnityEngine.UI.IMeshModifier>(list292);
        List<I2.Loc.ILocalizationParamsManager> list293 = new List<I2.Loc.ILocalizationParamsManager>();
        ins.GetComponentsInChildren<I2.Loc.ILocalizationParamsManager>(list293);
        List<System.IComparable> list294 = new List<System.IComparable>();
        // An interface query matches any component whose class implements the interface, including
        // classes whose names give no sign of it. This list can therefore hold components from any
        // of the class queries above.
        ins.GetComponentsInChildren<System.IComparable>(list294);
        List<_PlanetEffect> list295 = new List<_PlanetEffect>();
        // _PlanetEffect is a class query placed among the interfaces. Placement has no effect,
        // since every call runs independently of the others.
        ins.GetComponentsInChildren<_PlanetEffect>(list295);
        List<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType> list296 = new List<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>();
        // This is the last query; the method returns right after it. A type moved to or inserted
        // before this line follows the same rules as every other pair of lines.
        ins.GetComponentsInChildren<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>(list296);
    }
}
