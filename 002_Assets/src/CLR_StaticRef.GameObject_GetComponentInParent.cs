/*
 * Searches the given GameObject and then each of its ancestors once per listed type, taking the
 * first component that is that type, derives from it or implements it, and throws every result
 * away. Nothing is returned, stored or changed, so the one method has no lasting effect beyond the
 * lookups. What the body does leave behind is a closed GetComponentInParent<T> call in compiled
 * code for every listed type. The calls do not depend on one another, so their order changes
 * nothing, and adding or removing a line only adds or drops that type's lookup and its
 * instantiation.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using UnityEngine.EventSystems;
using ILRuntime.Runtime.Enviorment;
internal partial class CLR_StaticRef
{
    /// <summary>
    /// Takes the GameObject whose parent chain is searched; every call below uses this same
    /// instance. If ins is a null reference, the first call throws NullReferenceException and none
    /// of the later lookups run.
    /// </summary>
    public static void Method_GameObject_GetComponentInParent(GameObject ins)
    {
        // Behaviour is a base class, so this matches the first component deriving from it anywhere
        // on the chain, for example a Camera or any script, not only a plain Behaviour. The
        // returned reference is discarded, as it is on every line that follows.
        ins.GetComponentInParent<Behaviour>();
        ins.GetComponentInParent<BillboardRenderer>();
        ins.GetComponentInParent<Camera>();
        ins.GetComponentInParent<FlareLayer>();
        ins.GetComponentInParent<OcclusionArea>();
        ins.GetComponentInParent<OcclusionPortal>();
        ins.GetComponentInParent<MeshFilter>();
        ins.GetComponentInParent<SkinnedMeshRenderer>();
        ins.GetComponentInParent<LensFlare>();
        // Renderer matches through inheritance as well: a MeshRenderer, SkinnedMeshRenderer,
        // SpriteRenderer, LineRenderer or TrailRenderer found first on the chain is what this call
        // returns.
        ins.GetComponentInParent<Renderer>();
        ins.GetComponentInParent<Projector>();
        ins.GetComponentInParent<Skybox>();
        ins.GetComponentInParent<TrailRenderer>();
        ins.GetComponentInParent<LineRenderer>();
        ins.GetComponentInParent<MeshRenderer>();
        ins.GetComponentInParent<GUIElement>();
        ins.GetComponentInParent<GUITexture>();
        ins.GetComponentInParent<GUILayer>();
        ins.GetComponentInParent<Light>();
        ins.GetComponentInParent<LightProbeGroup>();
        ins.GetComponentInParent<LightProbeProxyVolume>();
        ins.GetComponentInParent<LODGroup>();
        // Every script component derives from MonoBehaviour, so this single lookup can return any
        // of the game and UI scripts listed further down if one sits nearest on the chain.
        ins.GetComponentInParent<MonoBehaviour>();
        ins.GetComponentInParent<NetworkView>();
        // RectTransform derives from Transform, so on a UI object this call and the Transform
        // lookup below resolve to the same component.
        ins.GetComponentInParent<RectTransform>();
        ins.GetComponentInParent<ReflectionProbe>();
        ins.GetComponentInParent<SpriteRenderer>();
        // The search begins at ins itself, and each GameObject carries a Transform, so whenever
        // ins is examined this lookup stops at its own Transform without reaching any parent.
        ins.GetComponentInParent<Transform>();
        ins.GetComponentInParent<WindZone>();
        ins.GetComponentInParent<ParticleSystem>();
        ins.GetComponentInParent<ParticleSystemRenderer>();
        ins.GetComponentInParent<Rigidbody>();
        ins.GetComponentInParent<Joint>();
        ins.GetComponentInParent<HingeJoint>();
        ins.GetComponentInParent<SpringJoint>();
        ins.GetComponentInParent<FixedJoint>();
        ins.GetComponentInParent<CharacterJoint>();
        ins.GetComponentInParent<ConfigurableJoint>();
        ins.GetComponentInParent<ConstantForce>();
        // Collider is the shared base of the box, sphere, mesh, capsule, wheel and terrain
        // colliders, so the first of those on the chain satisfies this call before the more
        // specific lookups are considered.
        ins.GetComponentInParent<Collider>();
        ins.GetComponentInParent<BoxCollider>();
        ins.GetComponentInParent<SphereCollider>();
        ins.GetComponentInParent<MeshCollider>();
        ins.GetComponentInParent<CapsuleCollider>();
        ins.GetComponentInParent<CharacterController>();
        ins.GetComponentInParent<CircleCollider2D>();
        ins.GetComponentInParent<BoxCollider2D>();
        // Joint2D is the base of the 2D joints listed below, and AnchoredJoint2D sits between it
        // and several of them, so a HingeJoint2D would match this line, the AnchoredJoint2D line
        // and its own line.
        ins.GetComponentInParent<Joint2D>();
        ins.GetComponentInParent<AreaEffector2D>();
        ins.GetComponentInParent<PlatformEffector2D>();
        ins.GetComponentInParent<Rigidbody2D>();
        // Collider2D matches any of the 2D colliders around it, for example a CircleCollider2D or
        // PolygonCollider2D.
        ins.GetComponentInParent<Collider2D>();
        ins.GetComponentInParent<EdgeCollider2D>();
        ins.GetComponentInParent<CapsuleCollider2D>();
        ins.GetComponentInParent<PolygonCollider2D>();
        ins.GetComponentInParent<AnchoredJoint2D>();
        ins.GetComponentInParent<SpringJoint2D>();
        ins.GetComponentInParent<DistanceJoint2D>();
        ins.GetComponentInParent<FrictionJoint2D>();
        ins.GetComponentInParent<HingeJoint2D>();
        ins.GetComponentInParent<RelativeJoint2D>();
        ins.GetComponentInParent<SliderJoint2D>();
        ins.GetComponentInParent<TargetJoint2D>();
        ins.GetComponentInParent<FixedJoint2D>();
        ins.GetComponentInParent<WheelJoint2D>();
        ins.GetComponentInParent<PhysicsUpdateBehaviour2D>();
        ins.GetComponentInParent<ConstantForce2D>();
        // Effector2D is the base of the area, platform, buoyancy, point and surface effectors, so
        // any of those matches here as well as on its own line.
        ins.GetComponentInParent<Effector2D>();
        ins.GetComponentInParent<BuoyancyEffector2D>();
        ins.GetComponentInParent<PointEffector2D>();
        ins.GetComponentInParent<SurfaceEffector2D>();
        ins.GetComponentInParent<WheelCollider>();
        ins.GetComponentInParent<Cloth>();
        // The navigation types are written with their full namespace because no using directive in
        // this file brings UnityEngine.AI into scope.
        ins.GetComponentInParent<UnityEngine.AI.NavMeshAgent>();
        ins.GetComponentInParent<UnityEngine.AI.NavMeshObstacle>();
        ins.GetComponentInParent<UnityEngine.AI.OffMeshLink>();
        ins.GetComponentInParent<AudioListener>();
        ins.GetComponentInParent<AudioSource>();
        ins.GetComponentInParent<AudioReverbZone>();
        ins.GetComponentInParent<AudioLowPassFilter>();
        ins.GetComponentInParent<AudioHighPassFilter>();
        ins.GetComponentInParent<AudioDistortionFilter>();
        ins.GetComponentInParent<AudioEchoFilter>();
        ins.GetComponentInParent<AudioChorusFilter>();
        ins.GetComponentInParent<AudioReverbFilter>();
        ins.GetComponentInParent<Animation>();
        ins.GetComponentInParent<Animator>();
        ins.GetComponentInParent<Terrain>();
        ins.GetComponentInParent<Tree>();
        ins.GetComponentInParent<GUIText>();
        ins.GetComponentInParent<TextMesh>();
        // Canvas, CanvasGroup and CanvasRenderer are separate components, so one UI object can
        // satisfy all three lookups at once, each returning a different component.
        ins.GetComponentInParent<Canvas>();
        ins.GetComponentInParent<CanvasGroup>();
        ins.GetComponentInParent<CanvasRenderer>();
        ins.GetComponentInParent<TerrainCollider>();
        ins.GetComponentInParent<UnityEngine.Networking.Match.NetworkMatch>();
        // The EventSystems types are written with their full namespace even though the namespace
        // is also imported, so each name here resolves exactly as written.
        ins.GetComponentInParent<UnityEngine.EventSystems.EventSystem>();
        ins.GetComponentInParent<UnityEngine.EventSystems.EventTrigger>();
        // UIBehaviour is the base of the event-system and UI scripts that follow, so a Button,
        // Image or GraphicRaycaster found first on the chain also satisfies this call.
        ins.GetComponentInParent<UnityEngine.EventSystems.UIBehaviour>();
        ins.GetComponentInParent<UnityEngine.EventSystems.BaseInput>();
        ins.GetComponentInParent<UnityEngine.EventSystems.BaseInputModule>();
        // StandaloneInputModule derives from PointerInputModule, which derives from
        // BaseInputModule, so one input module answers all three of these lookups.
        ins.GetComponentInParent<UnityEngine.EventSystems.PointerInputModule>();
        ins.GetComponentInParent<UnityEngine.EventSystems.StandaloneInputModule>();
        ins.GetComponentInParent<UnityEngine.EventSystems.BaseRaycaster>();
        ins.GetComponentInParent<UnityEngine.EventSystems.Physics2DRaycaster>();
        ins.GetComponentInParent<UnityEngine.EventSystems.PhysicsRaycaster>();
        // Button derives from Selectable, as do Dropdown, InputField, Scrollbar, Slider and
        // Toggle, so any of them also answers the Selectable lookup further down.
        ins.GetComponentInParent<UnityEngine.UI.Button>();
        ins.GetComponentInParent<UnityEngine.UI.Dropdown>();
        // Graphic is the common base of MaskableGraphic, Image, RawImage and Text, so a Text
        // nearest on the chain is what this call and the MaskableGraphic call both return.
        ins.GetComponentInParent<UnityEngine.UI.Graphic>();
        ins.GetComponentInParent<UnityEngine.UI.GraphicRaycaster>();
        ins.GetComponentInParent<UnityEngine.UI.Image>();
        ins.GetComponentInParent<UnityEngine.UI.InputField>();
        ins.GetComponentInParent<UnityEngine.UI.Mask>();
        ins.GetComponentInParent<UnityEngine.UI.MaskableGraphic>();
        ins.GetComponentInParent<UnityEngine.UI.RawImage>();
        ins.GetComponentInParent<UnityEngine.UI.RectMask2D>();
        ins.GetComponentInParent<UnityEngine.UI.Scrollbar>();
        ins.GetComponentInParent<UnityEngine.UI.ScrollRect>();
        ins.GetComponentInParent<UnityEngine.UI.Selectable>();
        ins.GetComponentInParent<UnityEngine.UI.Slider>();
        ins.GetComponentInParent<UnityEngine.UI.Text>();
        ins.GetComponentInParent<UnityEngine.UI.Toggle>();
        ins.GetComponentInParent<UnityEngine.UI.ToggleGroup>();
        ins.GetComponentInParent<UnityEngine.UI.AspectRatioFitter>();
        ins.GetComponentInParent<UnityEngine.UI.CanvasScaler>();
        ins.GetComponentInParent<UnityEngine.UI.ContentSizeFitter>();
        ins.GetComponentInParent<UnityEngine.UI.GridLayoutGroup>();
        ins.GetComponentInParent<UnityEngine.UI.HorizontalLayoutGroup>();
        // HorizontalOrVerticalLayoutGroup is the base of the horizontal and vertical groups, and
        // LayoutGroup sits above it and GridLayoutGroup, so a VerticalLayoutGroup matches three of
        // these lines.
        ins.GetComponentInParent<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
        ins.GetComponentInParent<UnityEngine.UI.LayoutElement>();
        ins.GetComponentInParent<UnityEngine.UI.LayoutGroup>();
        ins.GetComponentInParent<UnityEngine.UI.VerticalLayoutGroup>();
        ins.GetComponentInParent<UnityEngine.UI.BaseMeshEffect>();
        // Outline derives from Shadow, which derives from BaseMeshEffect, so an Outline component
        // answers all three of those lookups.
        ins.GetComponentInParent<UnityEngine.UI.Outline>();
        ins.GetComponentInParent<UnityEngine.UI.PositionAsUV1>();
        ins.GetComponentInParent<UnityEngine.UI.Shadow>();
        ins.GetComponentInParent<BuglyInit>();
        ins.GetComponentInParent<EZCameraShake.CameraShaker>();
        // These two CoroutineManager lines name types in different namespaces, so they are
        // distinct type arguments, not a repeated call.
        ins.GetComponentInParent<I2.CoroutineManager>();
        ins.GetComponentInParent<I2.Loc.CoroutineManager>();
        ins.GetComponentInParent<I2.Loc.LanguageSource>();
        ins.GetComponentInParent<I2.Loc.Localize>();
        ins.GetComponentInParent<I2.Loc.LocalizeDropdown>();
        ins.GetComponentInParent<I2.Loc.AutoChangeCultureInfo>();
        ins.GetComponentInParent<I2.Loc.LocalizationParamsManager>();
        ins.GetComponentInParent<I2.Loc.RegisterGlobalParameters>();
        ins.GetComponentInParent<I2.Loc.ResourceManager>();
        ins.GetComponentInParent<I2.Loc.SetLanguage>();
        // From here the type arguments are the game's own component classes. The lookup treats
        // them exactly like the engine types above and returns the nearest instance or null.
        ins.GetComponentInParent<AudioManager>();
        ins.GetComponentInParent<SoundTrigger>();
        ins.GetComponentInParent<WeaponController>();
        ins.GetComponentInParent<_BattleEffectSystem>();
        ins.GetComponentInParent<_BattlePreload>();
        ins.GetComponentInParent<_BattleShipUi>();
        ins.GetComponentInParent<BlurBg>();
        ins.GetComponentInParent<BlurEffect>();
        ins.GetComponentInParent<ObjectGroup>();
        ins.GetComponentInParent<_AssetsManager>();
        ins.GetComponentInParent<__Game__>();
        ins.GetComponentInParent<_ChangePlayerImg>();
        ins.GetComponentInParent<_Login>();
        ins.GetComponentInParent<_LoginBg>();
        ins.GetComponentInParent<_LoginLogo>();
        ins.GetComponentInParent<_Notice>();
        ins.GetComponentInParent<_OpDirector>();
        ins.GetComponentInParent<_ServerListItem>();
        ins.GetComponentInParent<_ServerNotice>();
        ins.GetComponentInParent<_StartAnimation>();
        ins.GetComponentInParent<_SwitchServerList>();
        ins.GetComponentInParent<AlwaysLookAtNextPosition>();
        ins.GetComponentInParent<CameraShakerController>();
        ins.GetComponentInParent<Delay>();
        ins.GetComponentInParent<DelayDestroy>();
        ins.GetComponentInParent<EffectOrderUtil>();
        ins.GetComponentInParent<EffectTextGradient>();
        ins.GetComponentInParent<ModelAlpha>();
        ins.GetComponentInParent<MovingTracker>();
        ins.GetComponentInParent<Orbit2D>();
        ins.GetComponentInParent<PrefabLightmapData>();
        ins.GetComponentInParent<ShipDie>();
        ins.GetComponentInParent<StarFlickering_world>();
        ins.GetComponentInParent<TouchRotateModel>();
        ins.GetComponentInParent<UIDepth>();
        ins.GetComponentInParent<_AnimationRandomDelay>();
        ins.GetComponentInParent<_AnimatorContinueOnEnable>();
        ins.GetComponentInParent<_BillBoard>();
        ins.GetComponentInParent<_BillBoard_UpdatePerFrame>();
        ins.GetComponentInParent<_CameraMove>();
        ins.GetComponentInParent<_CameraMove_Galaxy>();
        ins.GetComponentInParent<_ItemVisibleSetting>();
        ins.GetComponentInParent<_WorldTouchPanel>();
        ins.GetComponentInParent<TimeManager>();
        ins.GetComponentInParent<TouchDrag>();
        ins.GetComponentInParent<UpdateManager>();
        ins.GetComponentInParent<_CityTouchMove>();
        ins.GetComponentInParent<_Downloader>();
        ins.GetComponentInParent<_ModelClickable>();
        ins.GetComponentInParent<_SubTitle>();
        ins.GetComponentInParent<CameraToSpaceScroll>();
        ins.GetComponentInParent<_LightPotRunner>();
        ins.GetComponentInParent<_PirateAnim>();
        ins.GetComponentInParent<_TextCountNum>();
        ins.GetComponentInParent<_TextCountNumber>();
        ins.GetComponentInParent<_TextCountTime>();
        ins.GetComponentInParent<SetGridVisible>();
        ins.GetComponentInParent<ImageShine>();
        ins.GetComponentInParent<_SBG_broadcast>();
        ins.GetComponentInParent<_SBG_fleetShip>();
        ins.GetComponentInParent<_SBG_joinPanel>();
        ins.GetComponentInParent<_SBG_planetPanel>();
        ins.GetComponentInParent<_SpaceBattleGuide>();
        ins.GetComponentInParent<_AreaBoard>();
        ins.GetComponentInParent<_BaseWarpEffectControl>();
        ins.GetComponentInParent<_FleetLine>();
        ins.GetComponentInParent<_GalaxyRotate>();
        ins.GetComponentInParent<_Galaxy_NameTag>();
        ins.GetComponentInParent<_SpaceScroll>();
        ins.GetComponentInParent<_WorldMeteor>();
        ins.GetComponentInParent<HelloWorld>();
        ins.GetComponentInParent<Invocation>();
        ins.GetComponentInParent<DelegateDemo>();
        ins.GetComponentInParent<Inheritance>();
        ins.GetComponentInParent<CLRRedirectionDemo>();
        ins.GetComponentInParent<CoroutineDemo>();
        // MonoBehaviourAdapter.Adaptor is a nested type used under its enclosing name, and it is
        // searched for in the same way as any other component type.
        ins.GetComponentInParent<MonoBehaviourAdapter.Adaptor>();
        ins.GetComponentInParent<MonoBehaviourDemo>();
        ins.GetComponentInParent<ReflectionDemo>();
        ins.GetComponentInParent<LitJsonDemo>();
        ins.GetComponentInParent<ValueTypeBindingDemo>();
        ins.GetComponentInParent<CameraManager>();
        ins.GetComponentInParent<_Scheduler>();
        ins.GetComponentInParent<FeatureSwitch>();
        ins.GetComponentInParent<_LoadingProfiler>();
        ins.GetComponentInParent<QuickLocalize>();
        ins.GetComponentInParent<_JDHttp>();
        ins.GetComponentInParent<_JDSocketManager>();
        ins.GetComponentInParent<_NetworkLoading>();
        ins.GetComponentInParent<_TouchBlockLayer>();
        ins.GetComponentInParent<LocalAccount>();
        ins.GetComponentInParent<SDKInterface>();
        ins.GetComponentInParent<CameraAdapt>();
        ins.GetComponentInParent<ContinuousSlider>();
        // This type is named inside the UnityEngine.UI namespace but appears among the game's own
        // classes; the call resolves whatever type that qualified name denotes.
        ins.GetComponentInParent<UnityEngine.UI.EmptyButton>();
        ins.GetComponentInParent<InputFieldLimit>();
        ins.GetComponentInParent<JDCanvasScaler>();
        ins.GetComponentInParent<Text4Coord>();
        ins.GetComponentInParent<TextUnderLine>();
        ins.GetComponentInParent<UIPolygon>();
        ins.GetComponentInParent<CameraRotateRound>();
        ins.GetComponentInParent<_AlertError>();
        ins.GetComponentInParent<_AlertLoading>();
        ins.GetComponentInParent<_AlertOk>();
        ins.GetComponentInParent<_AlertYesNo>();
        ins.GetComponentInParent<_AlertYesNoWithPrompt>();
        ins.GetComponentInParent<_FpsCounter>();
        ins.GetComponentInParent<_Hint>();
        ins.GetComponentInParent<_HintOld>();
        ins.GetComponentInParent<_ListItem>();
        ins.GetComponentInParent<_ListView>();
        ins.GetComponentInParent<TestTemplate>();
        // Interface type arguments are accepted too, and the call returns the first component
        // implementing the interface. Transform implements IEnumerable, so this lookup reaches the
        // same Transform as the Transform line above whenever ins itself is searched.
        ins.GetComponentInParent<System.Collections.IEnumerable>();
        // Image and Mask implement ICanvasRaycastFilter, so either of them nearest on the chain is
        // returned here.
        ins.GetComponentInParent<UnityEngine.ICanvasRaycastFilter>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IPointerEnterHandler>();
        // IEventSystemHandler is the base interface of every pointer, drag, selection and submit
        // handler listed around it. Because Selectable implements several of those handlers, a
        // Button near ins matches this line as well as the specific handler lines.
        ins.GetComponentInParent<UnityEngine.EventSystems.IEventSystemHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IPointerExitHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IPointerDownHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IPointerUpHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IPointerClickHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IInitializePotentialDragHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IBeginDragHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IDragHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IEndDragHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IDropHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IScrollHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IUpdateSelectedHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.ISelectHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IDeselectHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.IMoveHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.ISubmitHandler>();
        ins.GetComponentInParent<UnityEngine.EventSystems.ICancelHandler>();
        // The UI interfaces that follow are implemented by the UI classes above. For example,
        // Image implements ILayoutElement and ISerializationCallbackReceiver, so one component can
        // answer many of these interface lookups.
        ins.GetComponentInParent<UnityEngine.UI.ICanvasElement>();
        ins.GetComponentInParent<UnityEngine.ISerializationCallbackReceiver>();
        ins.GetComponentInParent<UnityEngine.UI.ILayoutElement>();
        ins.GetComponentInParent<UnityEngine.UI.IClippable>();
        ins.GetComponentInParent<UnityEngine.UI.IMaskable>();
        ins.GetComponentInParent<UnityEngine.UI.IMaterialModifier>();
        ins.GetComponentInParent<UnityEngine.UI.IClipper>();
        ins.GetComponentInParent<UnityEngine.UI.ILayoutGroup>();
        ins.GetComponentInParent<UnityEngine.UI.ILayoutController>();
        ins.GetComponentInParent<UnityEngine.UI.ILayoutSelfController>();
        ins.GetComponentInParent<UnityEngine.UI.ILayoutIgnorer>();
        ins.GetComponentInParent<UnityEngine.UI.IMeshModifier>();
        // Only the interface type is named here; whichever component on the chain implements it is
        // returned, without regard to its concrete class.
        ins.GetComponentInParent<I2.Loc.ILocalizationParamsManager>();
        // A plain system interface is searched for just like any other; the call returns null when
        // no component on ins or its ancestors implements it.
        ins.GetComponentInParent<System.IComparable>();
        ins.GetComponentInParent<_PlanetEffect>();
        // CrossBindingAdaptorType resolves through the using directives at the top of the file.
        // Like every other lookup, its result is dropped, so ending the list here has no effect on
        // the earlier calls.
        ins.GetComponentInParent<CrossBindingAdaptorType>();
    }
}
