/*
 * Walks up from a given component through its GameObject and each ancestor, once per listed type,
 * and collects every component of that type it finds. It throws each returned array away at once.
 * The method stores and returns nothing, so what each line adds is that GetComponentsInParent<T>
 * is named for that T. The list runs from engine components through UI and event-system classes
 * and the game's own behaviours to a block of interfaces at the end. The calls do not depend on
 * one another, so their order means nothing, and a type is added or removed by adding or deleting
 * its one line.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
partial class CLR_StaticRef
{
    /// <summary>
    /// The method is static and takes the component as a parameter, so it needs no instance of the
    /// class. ins must not be a null reference: the first call on null throws
    /// NullReferenceException and none of the later lines run. Every call uses the overload with no
    /// arguments, which in Unity skips components on inactive objects, so each lookup sees only the
    /// active part of the chain.
    /// </summary>
    public static void Method_Component_GetComponentsInParent(Component ins)
    {
        // Behaviour is a base class, so this array also holds every MonoBehaviour, Animator,
        // Camera and other Behaviour-derived component in the chain. Many later lookups return
        // subsets of these same objects.
        ins.GetComponentsInParent<Behaviour>();
        ins.GetComponentsInParent<BillboardRenderer>();
        ins.GetComponentsInParent<Camera>();
        ins.GetComponentsInParent<FlareLayer>();
        ins.GetComponentsInParent<OcclusionArea>();
        ins.GetComponentsInParent<OcclusionPortal>();
        ins.GetComponentsInParent<MeshFilter>();
        ins.GetComponentsInParent<SkinnedMeshRenderer>();
        ins.GetComponentsInParent<LensFlare>();
        // Renderer is the base of the mesh, skinned, line, trail, sprite and particle renderers
        // listed nearby, so this array is a superset of theirs. Take a component whose object has
        // a MeshRenderer and whose parent has a SpriteRenderer: this lookup returns two entries,
        // while the MeshRenderer and SpriteRenderer lookups return one each.
        ins.GetComponentsInParent<Renderer>();
        ins.GetComponentsInParent<Projector>();
        ins.GetComponentsInParent<Skybox>();
        ins.GetComponentsInParent<TrailRenderer>();
        ins.GetComponentsInParent<LineRenderer>();
        ins.GetComponentsInParent<MeshRenderer>();
        ins.GetComponentsInParent<GUIElement>();
        ins.GetComponentsInParent<GUITexture>();
        ins.GetComponentsInParent<GUILayer>();
        ins.GetComponentsInParent<Light>();
        ins.GetComponentsInParent<LightProbeGroup>();
        ins.GetComponentsInParent<LightProbeProxyVolume>();
        ins.GetComponentsInParent<LODGroup>();
        ins.GetComponentsInParent<MonoBehaviour>();
        ins.GetComponentsInParent<NetworkView>();
        // RectTransform derives from Transform, so any RectTransform found here is also returned
        // by the Transform lookup a few lines below.
        ins.GetComponentsInParent<RectTransform>();
        ins.GetComponentsInParent<ReflectionProbe>();
        ins.GetComponentsInParent<SpriteRenderer>();
        // Every GameObject has exactly one Transform, so on an all-active chain this array has one
        // entry per level. A component on a child whose parent sits at the scene root yields two
        // entries.
        ins.GetComponentsInParent<Transform>();
        ins.GetComponentsInParent<WindZone>();
        ins.GetComponentsInParent<ParticleSystem>();
        ins.GetComponentsInParent<ParticleSystemRenderer>();
        ins.GetComponentsInParent<Rigidbody>();
        // Joint is the base of the hinge, spring, fixed, character and configurable joints that
        // follow, so this array already contains all of theirs.
        ins.GetComponentsInParent<Joint>();
        ins.GetComponentsInParent<HingeJoint>();
        ins.GetComponentsInParent<SpringJoint>();
        ins.GetComponentsInParent<FixedJoint>();
        ins.GetComponentsInParent<CharacterJoint>();
        ins.GetComponentsInParent<ConfigurableJoint>();
        ins.GetComponentsInParent<ConstantForce>();
        // Collider is the base of the box, sphere, mesh, capsule, wheel and terrain colliders and
        // of CharacterController, so its result already includes everything those lookups return.
        ins.GetComponentsInParent<Collider>();
        ins.GetComponentsInParent<BoxCollider>();
        ins.GetComponentsInParent<SphereCollider>();
        ins.GetComponentsInParent<MeshCollider>();
        ins.GetComponentsInParent<CapsuleCollider>();
        ins.GetComponentsInParent<CharacterController>();
        // The 2D physics types form a hierarchy apart from the 3D ones. Collider2D covers the
        // circle, box, edge, capsule and polygon colliders, and Joint2D covers every 2D joint line
        // here. Neither matches a 3D Collider or Joint, nor the reverse.
        ins.GetComponentsInParent<CircleCollider2D>();
        ins.GetComponentsInParent<BoxCollider2D>();
        ins.GetComponentsInParent<Joint2D>();
        ins.GetComponentsInParent<AreaEffector2D>();
        ins.GetComponentsInParent<PlatformEffector2D>();
        ins.GetComponentsInParent<Rigidbody2D>();
        ins.GetComponentsInParent<Collider2D>();
        ins.GetComponentsInParent<EdgeCollider2D>();
        ins.GetComponentsInParent<CapsuleCollider2D>();
        ins.GetComponentsInParent<PolygonCollider2D>();
        ins.GetComponentsInParent<AnchoredJoint2D>();
        ins.GetComponentsInParent<SpringJoint2D>();
        ins.GetComponentsInParent<DistanceJoint2D>();
        ins.GetComponentsInParent<FrictionJoint2D>();
        ins.GetComponentsInParent<HingeJoint2D>();
        ins.GetComponentsInParent<RelativeJoint2D>();
        ins.GetComponentsInParent<SliderJoint2D>();
        ins.GetComponentsInParent<TargetJoint2D>();
        ins.GetComponentsInParent<FixedJoint2D>();
        ins.GetComponentsInParent<WheelJoint2D>();
        ins.GetComponentsInParent<PhysicsUpdateBehaviour2D>();
        ins.GetComponentsInParent<ConstantForce2D>();
        ins.GetComponentsInParent<Effector2D>();
        ins.GetComponentsInParent<BuoyancyEffector2D>();
        ins.GetComponentsInParent<PointEffector2D>();
        ins.GetComponentsInParent<SurfaceEffector2D>();
        ins.GetComponentsInParent<WheelCollider>();
        ins.GetComponentsInParent<Cloth>();
        // These names carry their full namespace because only UnityEngine and UnityEngine.UI are
        // imported at the top. The same holds for the networking and event-system lines further
        // down.
        ins.GetComponentsInParent<UnityEngine.AI.NavMeshAgent>();
        ins.GetComponentsInParent<UnityEngine.AI.NavMeshObstacle>();
        ins.GetComponentsInParent<UnityEngine.AI.OffMeshLink>();
        ins.GetComponentsInParent<AudioListener>();
        ins.GetComponentsInParent<AudioSource>();
        ins.GetComponentsInParent<AudioReverbZone>();
        ins.GetComponentsInParent<AudioLowPassFilter>();
        ins.GetComponentsInParent<AudioHighPassFilter>();
        ins.GetComponentsInParent<AudioDistortionFilter>();
        ins.GetComponentsInParent<AudioEchoFilter>();
        ins.GetComponentsInParent<AudioChorusFilter>();
        ins.GetComponentsInParent<AudioReverbFilter>();
        // Animation and Animator are separate classes under Behaviour. An object with only an
        // Animation is not returned by the Animator lookup, and the reverse also holds.
        ins.GetComponentsInParent<Animation>();
        ins.GetComponentsInParent<Animator>();
        ins.GetComponentsInParent<Terrain>();
        ins.GetComponentsInParent<Tree>();
        ins.GetComponentsInParent<GUIText>();
        ins.GetComponentsInParent<TextMesh>();
        ins.GetComponentsInParent<Canvas>();
        ins.GetComponentsInParent<CanvasGroup>();
        ins.GetComponentsInParent<CanvasRenderer>();
        // TerrainCollider derives from Collider, so it is also in the Collider array returned
        // earlier in the list.
        ins.GetComponentsInParent<TerrainCollider>();
        ins.GetComponentsInParent<UnityEngine.Networking.Match.NetworkMatch>();
        // Only the component's own object and its ancestors are searched. An EventSystem, input
        // module or raycaster on a sibling or unrelated object is not returned, and these arrays
        // are empty in that case.
        ins.GetComponentsInParent<UnityEngine.EventSystems.EventSystem>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.EventTrigger>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.UIBehaviour>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.BaseInput>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.BaseInputModule>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.PointerInputModule>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.StandaloneInputModule>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.BaseRaycaster>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.Physics2DRaycaster>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.PhysicsRaycaster>();
        // The UnityEngine.UI prefix matches the using directive, so these names resolve the same
        // with or without it. Selectable is the base of Button, Dropdown, InputField, Scrollbar,
        // Slider and Toggle, so the Selectable lookup below returns all of them together.
        ins.GetComponentsInParent<UnityEngine.UI.Button>();
        ins.GetComponentsInParent<UnityEngine.UI.Dropdown>();
        // Image, RawImage and Text derive from MaskableGraphic, which derives from Graphic. An
        // Image in the chain therefore shows up in the Graphic, MaskableGraphic and Image arrays.
        ins.GetComponentsInParent<UnityEngine.UI.Graphic>();
        ins.GetComponentsInParent<UnityEngine.UI.GraphicRaycaster>();
        ins.GetComponentsInParent<UnityEngine.UI.Image>();
        ins.GetComponentsInParent<UnityEngine.UI.InputField>();
        ins.GetComponentsInParent<UnityEngine.UI.Mask>();
        ins.GetComponentsInParent<UnityEngine.UI.MaskableGraphic>();
        ins.GetComponentsInParent<UnityEngine.UI.RawImage>();
        ins.GetComponentsInParent<UnityEngine.UI.RectMask2D>();
        ins.GetComponentsInParent<UnityEngine.UI.Scrollbar>();
        ins.GetComponentsInParent<UnityEngine.UI.ScrollRect>();
        ins.GetComponentsInParent<UnityEngine.UI.Selectable>();
        ins.GetComponentsInParent<UnityEngine.UI.Slider>();
        ins.GetComponentsInParent<UnityEngine.UI.Text>();
        ins.GetComponentsInParent<UnityEngine.UI.Toggle>();
        ins.GetComponentsInParent<UnityEngine.UI.ToggleGroup>();
        ins.GetComponentsInParent<UnityEngine.UI.AspectRatioFitter>();
        ins.GetComponentsInParent<UnityEngine.UI.CanvasScaler>();
        ins.GetComponentsInParent<UnityEngine.UI.ContentSizeFitter>();
        ins.GetComponentsInParent<UnityEngine.UI.GridLayoutGroup>();
        ins.GetComponentsInParent<UnityEngine.UI.HorizontalLayoutGroup>();
        ins.GetComponentsInParent<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
        ins.GetComponentsInParent<UnityEngine.UI.LayoutElement>();
        ins.GetComponentsInParent<UnityEngine.UI.LayoutGroup>();
        ins.GetComponentsInParent<UnityEngine.UI.VerticalLayoutGroup>();
        // BaseMeshEffect is the base of Shadow and PositionAsUV1, and Outline derives from Shadow.
        // So one Outline appears in three of these four arrays: BaseMeshEffect, Outline and
        // Shadow.
        ins.GetComponentsInParent<UnityEngine.UI.BaseMeshEffect>();
        ins.GetComponentsInParent<UnityEngine.UI.Outline>();
        ins.GetComponentsInParent<UnityEngine.UI.PositionAsUV1>();
        ins.GetComponentsInParent<UnityEngine.UI.Shadow>();
        // From here the list moves to the game's own component types and those of bundled
        // libraries. Each must be a type the generic method accepts as T, and each is looked up
        // the same way as the engine types above.
        ins.GetComponentsInParent<BuglyInit>();
        ins.GetComponentsInParent<EZCameraShake.CameraShaker>();
        ins.GetComponentsInParent<I2.CoroutineManager>();
        ins.GetComponentsInParent<I2.Loc.CoroutineManager>();
        ins.GetComponentsInParent<I2.Loc.LanguageSource>();
        ins.GetComponentsInParent<I2.Loc.Localize>();
        ins.GetComponentsInParent<I2.Loc.LocalizeDropdown>();
        ins.GetComponentsInParent<I2.Loc.AutoChangeCultureInfo>();
        ins.GetComponentsInParent<I2.Loc.LocalizationParamsManager>();
        ins.GetComponentsInParent<I2.Loc.RegisterGlobalParameters>();
        ins.GetComponentsInParent<I2.Loc.ResourceManager>();
        ins.GetComponentsInParent<I2.Loc.SetLanguage>();
        ins.GetComponentsInParent<AudioManager>();
        ins.GetComponentsInParent<SoundTrigger>();
        ins.GetComponentsInParent<WeaponController>();
        ins.GetComponentsInParent<_BattleEffectSystem>();
        ins.GetComponentsInParent<_BattlePreload>();
        ins.GetComponentsInParent<_BattleShipUi>();
        ins.GetComponentsInParent<BlurBg>();
        ins.GetComponentsInParent<BlurEffect>();
        ins.GetComponentsInParent<ObjectGroup>();
        ins.GetComponentsInParent<_AssetsManager>();
        ins.GetComponentsInParent<__Game__>();
        ins.GetComponentsInParent<_ChangePlayerImg>();
        ins.GetComponentsInParent<_Login>();
        ins.GetComponentsInParent<_LoginBg>();
        ins.GetComponentsInParent<_LoginLogo>();
        ins.GetComponentsInParent<_Notice>();
        ins.GetComponentsInParent<_OpDirector>();
        ins.GetComponentsInParent<_ServerListItem>();
        ins.GetComponentsInParent<_ServerNotice>();
        ins.GetComponentsInParent<_StartAnimation>();
        ins.GetComponentsInParent<_SwitchServerList>();
        ins.GetComponentsInParent<AlwaysLookAtNextPosition>();
        ins.GetComponentsInParent<CameraShakerController>();
        ins.GetComponentsInParent<Delay>();
        ins.GetComponentsInParent<DelayDestroy>();
        ins.GetComponentsInParent<EffectOrderUtil>();
        ins.GetComponentsInParent<EffectTextGradient>();
        ins.GetComponentsInParent<ModelAlpha>();
        ins.GetComponentsInParent<MovingTracker>();
        ins.GetComponentsInParent<Orbit2D>();
        ins.GetComponentsInParent<PrefabLightmapData>();
        ins.GetComponentsInParent<ShipDie>();
        ins.GetComponentsInParent<StarFlickering_world>();
        ins.GetComponentsInParent<TouchRotateModel>();
        ins.GetComponentsInParent<UIDepth>();
        ins.GetComponentsInParent<_AnimationRandomDelay>();
        ins.GetComponentsInParent<_AnimatorContinueOnEnable>();
        ins.GetComponentsInParent<_BillBoard>();
        ins.GetComponentsInParent<_BillBoard_UpdatePerFrame>();
        ins.GetComponentsInParent<_CameraMove>();
        ins.GetComponentsInParent<_CameraMove_Galaxy>();
        ins.GetComponentsInParent<_ItemVisibleSetting>();
        ins.GetComponentsInParent<_WorldTouchPanel>();
        ins.GetComponentsInParent<TimeManager>();
        ins.GetComponentsInParent<TouchDrag>();
        ins.GetComponentsInParent<UpdateManager>();
        ins.GetComponentsInParent<_CityTouchMove>();
        ins.GetComponentsInParent<_Downloader>();
        ins.GetComponentsInParent<_ModelClickable>();
        ins.GetComponentsInParent<_SubTitle>();
        ins.GetComponentsInParent<CameraToSpaceScroll>();
        ins.GetComponentsInParent<_LightPotRunner>();
        ins.GetComponentsInParent<_PirateAnim>();
        ins.GetComponentsInParent<_TextCountNum>();
        ins.GetComponentsInParent<_TextCountNumber>();
        ins.GetComponentsInParent<_TextCountTime>();
        ins.GetComponentsInParent<SetGridVisible>();
        ins.GetComponentsInParent<ImageShine>();
        ins.GetComponentsInParent<_SBG_broadcast>();
        ins.GetComponentsInParent<_SBG_fleetShip>();
        ins.GetComponentsInParent<_SBG_joinPanel>();
        ins.GetComponentsInParent<_SBG_planetPanel>();
        ins.GetComponentsInParent<_SpaceBattleGuide>();
        ins.GetComponentsInParent<_AreaBoard>();
        ins.GetComponentsInParent<_BaseWarpEffectControl>();
        ins.GetComponentsInParent<_FleetLine>();
        ins.GetComponentsInParent<_GalaxyRotate>();
        ins.GetComponentsInParent<_Galaxy_NameTag>();
        ins.GetComponentsInParent<_SpaceScroll>();
        ins.GetComponentsInParent<_WorldMeteor>();
        ins.GetComponentsInParent<HelloWorld>();
        ins.GetComponentsInParent<Invocation>();
        ins.GetComponentsInParent<DelegateDemo>();
        ins.GetComponentsInParent<Inheritance>();
        ins.GetComponentsInParent<CLRRedirectionDemo>();
        ins.GetComponentsInParent<CoroutineDemo>();
        // A nested type is named through its outer type, here Adaptor inside MonoBehaviourAdapter.
        ins.GetComponentsInParent<MonoBehaviourAdapter.Adaptor>();
        ins.GetComponentsInParent<MonoBehaviourDemo>();
        ins.GetComponentsInParent<ReflectionDemo>();
        ins.GetComponentsInParent<LitJsonDemo>();
        ins.GetComponentsInParent<ValueTypeBindingDemo>();
        ins.GetComponentsInParent<CameraManager>();
        ins.GetComponentsInParent<_Scheduler>();
        ins.GetComponentsInParent<FeatureSwitch>();
        ins.GetComponentsInParent<_LoadingProfiler>();
        ins.GetComponentsInParent<QuickLocalize>();
        ins.GetComponentsInParent<_JDHttp>();
        ins.GetComponentsInParent<_JDSocketManager>();
        ins.GetComponentsInParent<_NetworkLoading>();
        ins.GetComponentsInParent<_TouchBlockLayer>();
        ins.GetComponentsInParent<LocalAccount>();
        ins.GetComponentsInParent<SDKInterface>();
        ins.GetComponentsInParent<CameraAdapt>();
        ins.GetComponentsInParent<ContinuousSlider>();
        // This type is named with the UnityEngine.UI prefix, so it must be declared in that
        // namespace for the line to resolve.
        ins.GetComponentsInParent<UnityEngine.UI.EmptyButton>();
        ins.GetComponentsInParent<InputFieldLimit>();
        ins.GetComponentsInParent<JDCanvasScaler>();
        ins.GetComponentsInParent<Text4Coord>();
        ins.GetComponentsInParent<TextUnderLine>();
        ins.GetComponentsInParent<UIPolygon>();
        ins.GetComponentsInParent<CameraRotateRound>();
        ins.GetComponentsInParent<_AlertError>();
        ins.GetComponentsInParent<_AlertLoading>();
        ins.GetComponentsInParent<_AlertOk>();
        ins.GetComponentsInParent<_AlertYesNo>();
        ins.GetComponentsInParent<_AlertYesNoWithPrompt>();
        ins.GetComponentsInParent<_FpsCounter>();
        ins.GetComponentsInParent<_Hint>();
        ins.GetComponentsInParent<_HintOld>();
        ins.GetComponentsInParent<_ListItem>();
        ins.GetComponentsInParent<_ListView>();
        ins.GetComponentsInParent<TestTemplate>();
        // From here T is an interface rather than a component class, and the lookup returns any
        // component in the chain whose type implements it. Transform implements
        // System.Collections.IEnumerable, so a child-and-parent chain that is all active yields at
        // least its two Transforms here.
        ins.GetComponentsInParent<System.Collections.IEnumerable>();
        // Image implements ICanvasRaycastFilter, so an Image found by the earlier class lookups
        // also appears in this array.
        ins.GetComponentsInParent<UnityEngine.ICanvasRaycastFilter>();
        // The pointer, drag, selection, submit and cancel handler interfaces all extend
        // IEventSystemHandler, so the next lookup returns everything these lines return, plus any
        // component that implements only the base interface. One Button shows up in the
        // IPointerEnterHandler, IPointerClickHandler, ISubmitHandler and IEventSystemHandler
        // arrays, among others.
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerEnterHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IEventSystemHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerExitHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerDownHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerUpHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerClickHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IInitializePotentialDragHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IBeginDragHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IDragHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IEndDragHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IDropHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IScrollHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IUpdateSelectedHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.ISelectHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IDeselectHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IMoveHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.ISubmitHandler>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.ICancelHandler>();
        ins.GetComponentsInParent<UnityEngine.UI.ICanvasElement>();
        ins.GetComponentsInParent<UnityEngine.ISerializationCallbackReceiver>();
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutElement>();
        // MaskableGraphic implements IClippable, IMaskable and IMaterialModifier, so every Image,
        // RawImage or Text in the chain appears in all three of these arrays.
        ins.GetComponentsInParent<UnityEngine.UI.IClippable>();
        ins.GetComponentsInParent<UnityEngine.UI.IMaskable>();
        ins.GetComponentsInParent<UnityEngine.UI.IMaterialModifier>();
        ins.GetComponentsInParent<UnityEngine.UI.IClipper>();
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutGroup>();
        // ILayoutGroup and ILayoutSelfController both extend ILayoutController, so this array
        // holds every component that either of those two lookups returns.
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutController>();
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutSelfController>();
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutIgnorer>();
        ins.GetComponentsInParent<UnityEngine.UI.IMeshModifier>();
        ins.GetComponentsInParent<I2.Loc.ILocalizationParamsManager>();
        // The match is made on each component's runtime type, so only components whose class
        // implements the interface are returned. When none in the chain does, the result is an
        // empty array rather than null.
        ins.GetComponentsInParent<System.IComparable>();
        ins.GetComponentsInParent<_PlanetEffect>();
        // This last lookup, like each one before it, walks the chain and drops its array. Each run
        // of the method costs 296 hierarchy walks, one per line, and leaves every returned array
        // for collection.
        ins.GetComponentsInParent<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>();
    }
}
