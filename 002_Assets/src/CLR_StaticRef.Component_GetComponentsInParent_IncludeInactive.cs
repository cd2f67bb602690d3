/*
 * Runs the same parent-chain component lookup, GetComponentsInParent<T>(false), once for each of a
 * long fixed list of types, and throws every returned array away. The list spans Unity engine
 * components, physics, audio, UI and event-system classes, the project's own behaviours, several
 * interfaces, and the adaptor base type that appears near the end. Each call starts at the given
 * component's own GameObject and climbs through its ancestors. Passing false asks Unity to skip
 * components on inactive objects. The calls share no state and use none of each other's results,
 * so their order has no effect.
 */
using System;
using System.Collections.Generic;

internal partial class CLR_StaticRef
{
    /// <summary>
    /// Touches nothing but the component passed in. Because GetComponentsInParent is an instance
    /// method, a null ins throws a NullReferenceException on the first call, and none of the later
    /// calls run. The bool parameter does not reach any lookup, because every call passes the
    /// literal false. Each call builds a new array that no code keeps, so the only work done is the
    /// walks and the allocations they make.
    /// </summary>
    public static void Method_Component_GetComponentsInParent(UnityEngine.Component ins, bool arg_0)
    {
        // Behaviour is a base class of many types queried further down, such as Camera, Light and
        // MonoBehaviour. This one query therefore matches a superset of what several later,
        // narrower queries return for the same hierarchy.
        ins.GetComponentsInParent<UnityEngine.Behaviour>(false);
        ins.GetComponentsInParent<UnityEngine.BillboardRenderer>(false);
        ins.GetComponentsInParent<UnityEngine.Camera>(false);
        ins.GetComponentsInParent<UnityEngine.FlareLayer>(false);
        ins.GetComponentsInParent<UnityEngine.OcclusionArea>(false);
        ins.GetComponentsInParent<UnityEngine.OcclusionPortal>(false);
        ins.GetComponentsInParent<UnityEngine.MeshFilter>(false);
        ins.GetComponentsInParent<UnityEngine.SkinnedMeshRenderer>(false);
        ins.GetComponentsInParent<UnityEngine.LensFlare>(false);
        // Renderer is the shared base of the MeshRenderer, SkinnedMeshRenderer, TrailRenderer,
        // LineRenderer, SpriteRenderer and ParticleSystemRenderer queries nearby. Any object that
        // holds one of those also shows up in this result.
        ins.GetComponentsInParent<UnityEngine.Renderer>(false);
        ins.GetComponentsInParent<UnityEngine.Projector>(false);
        ins.GetComponentsInParent<UnityEngine.Skybox>(false);
        ins.GetComponentsInParent<UnityEngine.TrailRenderer>(false);
        ins.GetComponentsInParent<UnityEngine.LineRenderer>(false);
        ins.GetComponentsInParent<UnityEngine.MeshRenderer>(false);
        ins.GetComponentsInParent<UnityEngine.GUIElement>(false);
        ins.GetComponentsInParent<UnityEngine.GUITexture>(false);
        ins.GetComponentsInParent<UnityEngine.GUILayer>(false);
        ins.GetComponentsInParent<UnityEngine.Light>(false);
        ins.GetComponentsInParent<UnityEngine.LightProbeGroup>(false);
        ins.GetComponentsInParent<UnityEngine.LightProbeProxyVolume>(false);
        ins.GetComponentsInParent<UnityEngine.LODGroup>(false);
        // Every script that derives from MonoBehaviour, including the project types queried from
        // BuglyInit onward, also matches here. Narrowing a later query therefore never changes
        // what this line returns.
        ins.GetComponentsInParent<UnityEngine.MonoBehaviour>(false);
        ins.GetComponentsInParent<UnityEngine.NetworkView>(false);
        // RectTransform derives from Transform. Objects under a UI canvas therefore show up both
        // here and in the Transform query that comes just after.
        ins.GetComponentsInParent<UnityEngine.RectTransform>(false);
        ins.GetComponentsInParent<UnityEngine.ReflectionProbe>(false);
        ins.GetComponentsInParent<UnityEngine.SpriteRenderer>(false);
        // Every GameObject has exactly one Transform, either a plain one or a RectTransform.
        // Example: a component on an active object with two active ancestors gets three entries
        // here, one for itself and one for each ancestor, in that upward order.
        ins.GetComponentsInParent<UnityEngine.Transform>(false);
        ins.GetComponentsInParent<UnityEngine.WindZone>(false);
        ins.GetComponentsInParent<UnityEngine.ParticleSystem>(false);
        ins.GetComponentsInParent<UnityEngine.ParticleSystemRenderer>(false);
        // The 3D physics group, covering rigidbodies, joints and colliders, mixes base types with
        // their subclasses. Joint covers HingeJoint, SpringJoint, FixedJoint, CharacterJoint and
        // ConfigurableJoint, so those objects appear in both the base and the subclass results.
        ins.GetComponentsInParent<UnityEngine.Rigidbody>(false);
        ins.GetComponentsInParent<UnityEngine.Joint>(false);
        ins.GetComponentsInParent<UnityEngine.HingeJoint>(false);
        ins.GetComponentsInParent<UnityEngine.SpringJoint>(false);
        ins.GetComponentsInParent<UnityEngine.FixedJoint>(false);
        ins.GetComponentsInParent<UnityEngine.CharacterJoint>(false);
        ins.GetComponentsInParent<UnityEngine.ConfigurableJoint>(false);
        ins.GetComponentsInParent<UnityEngine.ConstantForce>(false);
        // Collider is the base of the BoxCollider, SphereCollider, MeshCollider and
        // CapsuleCollider queries below. It is also the base of WheelCollider and TerrainCollider,
        // which are queried later. CharacterController also derives from Collider in Unity.
        ins.GetComponentsInParent<UnityEngine.Collider>(false);
        ins.GetComponentsInParent<UnityEngine.BoxCollider>(false);
        ins.GetComponentsInParent<UnityEngine.SphereCollider>(false);
        ins.GetComponentsInParent<UnityEngine.MeshCollider>(false);
        ins.GetComponentsInParent<UnityEngine.CapsuleCollider>(false);
        ins.GetComponentsInParent<UnityEngine.CharacterController>(false);
        // The 2D physics block follows the same pattern as the 3D one. Collider2D, Joint2D,
        // AnchoredJoint2D, Effector2D and PhysicsUpdateBehaviour2D are bases, and each one's
        // result includes the matching concrete 2D types listed around it.
        ins.GetComponentsInParent<UnityEngine.CircleCollider2D>(false);
        ins.GetComponentsInParent<UnityEngine.BoxCollider2D>(false);
        ins.GetComponentsInParent<UnityEngine.Joint2D>(false);
        ins.GetComponentsInParent<UnityEngine.AreaEffector2D>(false);
        ins.GetComponentsInParent<UnityEngine.PlatformEffector2D>(false);
        ins.GetComponentsInParent<UnityEngine.Rigidbody2D>(false);
        ins.GetComponentsInParent<UnityEngine.Collider2D>(false);
        ins.GetComponentsInParent<UnityEngine.EdgeCollider2D>(false);
        ins.GetComponentsInParent<UnityEngine.CapsuleCollider2D>(false);
        ins.GetComponentsInParent<UnityEngine.PolygonCollider2D>(false);
        ins.GetComponentsInParent<UnityEngine.AnchoredJoint2D>(false);
        ins.GetComponentsInParent<UnityEngine.SpringJoint2D>(false);
        ins.GetComponentsInParent<UnityEngine.DistanceJoint2D>(false);
        ins.GetComponentsInParent<UnityEngine.FrictionJoint2D>(false);
        ins.GetComponentsInParent<UnityEngine.HingeJoint2D>(false);
        ins.GetComponentsInParent<UnityEngine.RelativeJoint2D>(false);
        ins.GetComponentsInParent<UnityEngine.SliderJoint2D>(false);
        ins.GetComponentsInParent<UnityEngine.TargetJoint2D>(false);
        ins.GetComponentsInParent<UnityEngine.FixedJoint2D>(false);
        ins.GetComponentsInParent<UnityEngine.WheelJoint2D>(false);
        ins.GetComponentsInParent<UnityEngine.PhysicsUpdateBehaviour2D>(false);
        ins.GetComponentsInParent<UnityEngine.ConstantForce2D>(false);
        ins.GetComponentsInParent<UnityEngine.Effector2D>(false);
        ins.GetComponentsInParent<UnityEngine.BuoyancyEffector2D>(false);
        ins.GetComponentsInParent<UnityEngine.PointEffector2D>(false);
        ins.GetComponentsInParent<UnityEngine.SurfaceEffector2D>(false);
        ins.GetComponentsInParent<UnityEngine.WheelCollider>(false);
        ins.GetComponentsInParent<UnityEngine.Cloth>(false);
        // These navigation component types live in the UnityEngine.AI namespace rather than
        // UnityEngine itself. That is why they need the longer qualified names.
        ins.GetComponentsInParent<UnityEngine.AI.NavMeshAgent>(false);
        ins.GetComponentsInParent<UnityEngine.AI.NavMeshObstacle>(false);
        ins.GetComponentsInParent<UnityEngine.AI.OffMeshLink>(false);
        // Audio components are queried one type at a time. The filter types share no base in this
        // list other than Behaviour, so only the Behaviour query above also picks them up.
        ins.GetComponentsInParent<UnityEngine.AudioListener>(false);
        ins.GetComponentsInParent<UnityEngine.AudioSource>(false);
        ins.GetComponentsInParent<UnityEngine.AudioReverbZone>(false);
        ins.GetComponentsInParent<UnityEngine.AudioLowPassFilter>(false);
        ins.GetComponentsInParent<UnityEngine.AudioHighPassFilter>(false);
        ins.GetComponentsInParent<UnityEngine.AudioDistortionFilter>(false);
        ins.GetComponentsInParent<UnityEngine.AudioEchoFilter>(false);
        ins.GetComponentsInParent<UnityEngine.AudioChorusFilter>(false);
        ins.GetComponentsInParent<UnityEngine.AudioReverbFilter>(false);
        ins.GetComponentsInParent<UnityEngine.Animation>(false);
        ins.GetComponentsInParent<UnityEngine.Animator>(false);
        ins.GetComponentsInParent<UnityEngine.Terrain>(false);
        ins.GetComponentsInParent<UnityEngine.Tree>(false);
        ins.GetComponentsInParent<UnityEngine.GUIText>(false);
        ins.GetComponentsInParent<UnityEngine.TextMesh>(false);
        // The canvas types sit beside TerrainCollider and NetworkMatch, which come from unrelated
        // areas of the engine. The grouping follows no hierarchy, and the lookup for each type
        // does not depend on its neighbours.
        ins.GetComponentsInParent<UnityEngine.Canvas>(false);
        ins.GetComponentsInParent<UnityEngine.CanvasGroup>(false);
        ins.GetComponentsInParent<UnityEngine.CanvasRenderer>(false);
        ins.GetComponentsInParent<UnityEngine.TerrainCollider>(false);
        ins.GetComponentsInParent<UnityEngine.Networking.Match.NetworkMatch>(false);
        // Event-system types come in base and derived pairs. UIBehaviour is the base of
        // EventSystem, the input modules, the raycasters and most UnityEngine.UI components below,
        // so its result is the broadest in this stretch.
        ins.GetComponentsInParent<UnityEngine.EventSystems.EventSystem>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.EventTrigger>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.UIBehaviour>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.BaseInput>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.BaseInputModule>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.PointerInputModule>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.StandaloneInputModule>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.BaseRaycaster>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.Physics2DRaycaster>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.PhysicsRaycaster>(false);
        // The standard uGUI controls, layout groups and mesh effects each get their own lookup.
        // Graphic, MaskableGraphic, Selectable, LayoutGroup, HorizontalOrVerticalLayoutGroup and
        // BaseMeshEffect are bases, so their results overlap with those of Image, Text, Button,
        // Slider, the concrete layout groups, Outline and Shadow.
        ins.GetComponentsInParent<UnityEngine.UI.Button>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Dropdown>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Graphic>(false);
        ins.GetComponentsInParent<UnityEngine.UI.GraphicRaycaster>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Image>(false);
        ins.GetComponentsInParent<UnityEngine.UI.InputField>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Mask>(false);
        ins.GetComponentsInParent<UnityEngine.UI.MaskableGraphic>(false);
        ins.GetComponentsInParent<UnityEngine.UI.RawImage>(false);
        ins.GetComponentsInParent<UnityEngine.UI.RectMask2D>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Scrollbar>(false);
        ins.GetComponentsInParent<UnityEngine.UI.ScrollRect>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Selectable>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Slider>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Text>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Toggle>(false);
        ins.GetComponentsInParent<UnityEngine.UI.ToggleGroup>(false);
        ins.GetComponentsInParent<UnityEngine.UI.AspectRatioFitter>(false);
        ins.GetComponentsInParent<UnityEngine.UI.CanvasScaler>(false);
        ins.GetComponentsInParent<UnityEngine.UI.ContentSizeFitter>(false);
        ins.GetComponentsInParent<UnityEngine.UI.GridLayoutGroup>(false);
        ins.GetComponentsInParent<UnityEngine.UI.HorizontalLayoutGroup>(false);
        ins.GetComponentsInParent<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(false);
        ins.GetComponentsInParent<UnityEngine.UI.LayoutElement>(false);
        ins.GetComponentsInParent<UnityEngine.UI.LayoutGroup>(false);
        ins.GetComponentsInParent<UnityEngine.UI.VerticalLayoutGroup>(false);
        ins.GetComponentsInParent<UnityEngine.UI.BaseMeshEffect>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Outline>(false);
        ins.GetComponentsInParent<UnityEngine.UI.PositionAsUV1>(false);
        ins.GetComponentsInParent<UnityEngine.UI.Shadow>(false);
        // From here to TestTemplate the types are the project's own classes, plus some from
        // third-party namespaces such as EZCameraShake and I2. Each is used only as the type
        // argument T, so it must be a type that Unity's generic lookup accepts.
        ins.GetComponentsInParent<BuglyInit>(false);
        ins.GetComponentsInParent<EZCameraShake.CameraShaker>(false);
        ins.GetComponentsInParent<I2.CoroutineManager>(false);
        // I2.CoroutineManager and I2.Loc.CoroutineManager are different types that happen to share
        // a simple name. Both are queried, and only the namespace tells them apart.
        ins.GetComponentsInParent<I2.Loc.CoroutineManager>(false);
        ins.GetComponentsInParent<I2.Loc.LanguageSource>(false);
        ins.GetComponentsInParent<I2.Loc.Localize>(false);
        ins.GetComponentsInParent<I2.Loc.LocalizeDropdown>(false);
        ins.GetComponentsInParent<I2.Loc.AutoChangeCultureInfo>(false);
        ins.GetComponentsInParent<I2.Loc.LocalizationParamsManager>(false);
        ins.GetComponentsInParent<I2.Loc.RegisterGlobalParameters>(false);
        ins.GetComponentsInParent<I2.Loc.ResourceManager>(false);
        ins.GetComponentsInParent<I2.Loc.SetLanguage>(false);
        ins.GetComponentsInParent<AudioManager>(false);
        ins.GetComponentsInParent<SoundTrigger>(false);
        ins.GetComponentsInParent<WeaponController>(false);
        ins.GetComponentsInParent<_BattleEffectSystem>(false);
        ins.GetComponentsInParent<_BattlePreload>(false);
        ins.GetComponentsInParent<_BattleShipUi>(false);
        ins.GetComponentsInParent<BlurBg>(false);
        ins.GetComponentsInParent<BlurEffect>(false);
        ins.GetComponentsInParent<ObjectGroup>(false);
        ins.GetComponentsInParent<_AssetsManager>(false);
        ins.GetComponentsInParent<__Game__>(false);
        ins.GetComponentsInParent<_ChangePlayerImg>(false);
        ins.GetComponentsInParent<_Login>(false);
        ins.GetComponentsInParent<_LoginBg>(false);
        ins.GetComponentsInParent<_LoginLogo>(false);
        ins.GetComponentsInParent<_Notice>(false);
        ins.GetComponentsInParent<_OpDirector>(false);
        ins.GetComponentsInParent<_ServerListItem>(false);
        ins.GetComponentsInParent<_ServerNotice>(false);
        ins.GetComponentsInParent<_StartAnimation>(false);
        ins.GetComponentsInParent<_SwitchServerList>(false);
        ins.GetComponentsInParent<AlwaysLookAtNextPosition>(false);
        ins.GetComponentsInParent<CameraShakerController>(false);
        ins.GetComponentsInParent<Delay>(false);
        ins.GetComponentsInParent<DelayDestroy>(false);
        ins.GetComponentsInParent<EffectOrderUtil>(false);
        ins.GetComponentsInParent<EffectTextGradient>(false);
        ins.GetComponentsInParent<ModelAlpha>(false);
        ins.GetComponentsInParent<MovingTracker>(false);
        ins.GetComponentsInParent<Orbit2D>(false);
        ins.GetComponentsInParent<PrefabLightmapData>(false);
        ins.GetComponentsInParent<ShipDie>(false);
        ins.GetComponentsInParent<StarFlickering_world>(false);
        ins.GetComponentsInParent<TouchRotateModel>(false);
        ins.GetComponentsInParent<UIDepth>(false);
        ins.GetComponentsInParent<_AnimationRandomDelay>(false);
        ins.GetComponentsInParent<_AnimatorContinueOnEnable>(false);
        ins.GetComponentsInParent<_BillBoard>(false);
        ins.GetComponentsInParent<_BillBoard_UpdatePerFrame>(false);
        ins.GetComponentsInParent<_CameraMove>(false);
        ins.GetComponentsInParent<_CameraMove_Galaxy>(false);
        ins.GetComponentsInParent<_ItemVisibleSetting>(false);
        ins.GetComponentsInParent<_WorldTouchPanel>(false);
        ins.GetComponentsInParent<TimeManager>(false);
        ins.GetComponentsInParent<TouchDrag>(false);
        ins.GetComponentsInParent<UpdateManager>(false);
        ins.GetComponentsInParent<_CityTouchMove>(false);
        ins.GetComponentsInParent<_Downloader>(false);
        ins.GetComponentsInParent<_ModelClickable>(false);
        ins.GetComponentsInParent<_SubTitle>(false);
        ins.GetComponentsInParent<CameraToSpaceScroll>(false);
        ins.GetComponentsInParent<_LightPotRunner>(false);
        ins.GetComponentsInParent<_PirateAnim>(false);
        ins.GetComponentsInParent<_TextCountNum>(false);
        ins.GetComponentsInParent<_TextCountNumber>(false);
        ins.GetComponentsInParent<_TextCountTime>(false);
        ins.GetComponentsInParent<SetGridVisible>(false);
        ins.GetComponentsInParent<ImageShine>(false);
        ins.GetComponentsInParent<_SBG_broadcast>(false);
        ins.GetComponentsInParent<_SBG_fleetShip>(false);
        ins.GetComponentsInParent<_SBG_joinPanel>(false);
        ins.GetComponentsInParent<_SBG_planetPanel>(false);
        ins.GetComponentsInParent<_SpaceBattleGuide>(false);
        ins.GetComponentsInParent<_AreaBoard>(false);
        ins.GetComponentsInParent<_BaseWarpEffectControl>(false);
        ins.GetComponentsInParent<_FleetLine>(false);
        ins.GetComponentsInParent<_GalaxyRotate>(false);
        ins.GetComponentsInParent<_Galaxy_NameTag>(false);
        ins.GetComponentsInParent<_SpaceScroll>(false);
        ins.GetComponentsInParent<_WorldMeteor>(false);
        ins.GetComponentsInParent<HelloWorld>(false);
        ins.GetComponentsInParent<Invocation>(false);
        ins.GetComponentsInParent<DelegateDemo>(false);
        ins.GetComponentsInParent<Inheritance>(false);
        ins.GetComponentsInParent<CLRRedirectionDemo>(false);
        ins.GetComponentsInParent<CoroutineDemo>(false);
        // MonoBehaviourAdapter.Adaptor is a nested type written with its outer class name, so it
        // is queried just like the top-level demo classes around it.
        ins.GetComponentsInParent<MonoBehaviourAdapter.Adaptor>(false);
        ins.GetComponentsInParent<MonoBehaviourDemo>(false);
        ins.GetComponentsInParent<ReflectionDemo>(false);
        ins.GetComponentsInParent<LitJsonDemo>(false);
        ins.GetComponentsInParent<ValueTypeBindingDemo>(false);
        ins.GetComponentsInParent<CameraManager>(false);
        ins.GetComponentsInParent<_Scheduler>(false);
        ins.GetComponentsInParent<FeatureSwitch>(false);
        ins.GetComponentsInParent<_LoadingProfiler>(false);
        ins.GetComponentsInParent<QuickLocalize>(false);
        ins.GetComponentsInParent<_JDHttp>(false);
        ins.GetComponentsInParent<_JDSocketManager>(false);
        ins.GetComponentsInParent<_NetworkLoading>(false);
        ins.GetComponentsInParent<_TouchBlockLayer>(false);
        ins.GetComponentsInParent<LocalAccount>(false);
        ins.GetComponentsInParent<SDKInterface>(false);
        ins.GetComponentsInParent<CameraAdapt>(false);
        ins.GetComponentsInParent<ContinuousSlider>(false);
        // EmptyButton is queried under the UnityEngine.UI namespace even though it sits among the
        // project's own types. The namespace in the call has to match where the type is actually
        // declared.
        ins.GetComponentsInParent<UnityEngine.UI.EmptyButton>(false);
        ins.GetComponentsInParent<InputFieldLimit>(false);
        ins.GetComponentsInParent<JDCanvasScaler>(false);
        ins.GetComponentsInParent<Text4Coord>(false);
        ins.GetComponentsInParent<TextUnderLine>(false);
        ins.GetComponentsInParent<UIPolygon>(false);
        ins.GetComponentsInParent<CameraRotateRound>(false);
        ins.GetComponentsInParent<_AlertError>(false);
        ins.GetComponentsInParent<_AlertLoading>(false);
        ins.GetComponentsInParent<_AlertOk>(false);
        ins.GetComponentsInParent<_AlertYesNo>(false);
        ins.GetComponentsInParent<_AlertYesNoWithPrompt>(false);
        ins.GetComponentsInParent<_FpsCounter>(false);
        ins.GetComponentsInParent<_Hint>(false);
        ins.GetComponentsInParent<_HintOld>(false);
        ins.GetComponentsInParent<_ListItem>(false);
        ins.GetComponentsInParent<_ListView>(false);
        ins.GetComponentsInParent<TestTemplate>(false);
        // The queries switch from classes to interfaces here, which works because Unity's generic
        // component lookups accept interface types. Transform implements IEnumerable, so this
        // result holds at least every Transform found by the earlier Transform query.
        ins.GetComponentsInParent<System.Collections.IEnumerable>(false);
        // In the uGUI library, Image implements ICanvasRaycastFilter, so a component queried
        // earlier can come back again here under this interface.
        ins.GetComponentsInParent<UnityEngine.ICanvasRaycastFilter>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerEnterHandler>(false);
        // IEventSystemHandler is the base interface of all the pointer, drag, selection and submit
        // handler interfaces queried around it. This result is therefore the union of theirs.
        ins.GetComponentsInParent<UnityEngine.EventSystems.IEventSystemHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerExitHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerDownHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerUpHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerClickHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IInitializePotentialDragHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IBeginDragHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IDragHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IEndDragHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IDropHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IScrollHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IUpdateSelectedHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.ISelectHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IDeselectHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.IMoveHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.ISubmitHandler>(false);
        ins.GetComponentsInParent<UnityEngine.EventSystems.ICancelHandler>(false);
        ins.GetComponentsInParent<UnityEngine.UI.ICanvasElement>(false);
        // Any component that implements ISerializationCallbackReceiver matches here, whatever its
        // class. In this list that includes types from several of the groups above.
        ins.GetComponentsInParent<UnityEngine.ISerializationCallbackReceiver>(false);
        // The layout and clipping interfaces that follow overlap heavily with the concrete UI
        // types queried earlier. The layout groups and elements, masks and graphics implement
        // several of these at once.
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutElement>(false);
        ins.GetComponentsInParent<UnityEngine.UI.IClippable>(false);
        ins.GetComponentsInParent<UnityEngine.UI.IMaskable>(false);
        ins.GetComponentsInParent<UnityEngine.UI.IMaterialModifier>(false);
        ins.GetComponentsInParent<UnityEngine.UI.IClipper>(false);
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutGroup>(false);
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutController>(false);
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutSelfController>(false);
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutIgnorer>(false);
        ins.GetComponentsInParent<UnityEngine.UI.IMeshModifier>(false);
        ins.GetComponentsInParent<I2.Loc.ILocalizationParamsManager>(false);
        // IComparable is a System interface and has no tie to Unity, so the result is simply
        // whatever components in the chain happen to implement it.
        ins.GetComponentsInParent<System.IComparable>(false);
        ins.GetComponentsInParent<_PlanetEffect>(false);
        // The list ends with ILRuntime's CrossBindingAdaptorType. It is queried with the same
        // false flag, so its result, like all the others, leaves out components on inactive
        // objects.
        ins.GetComponentsInParent<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>(false);
    }
}
