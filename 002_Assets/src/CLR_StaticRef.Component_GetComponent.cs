/*
 * References a closed instantiation of Component.GetComponent<T> for each listed type by calling
 * it once per type on a single component and dropping every result. The one static method has no
 * state and no return value, so its worth lies in the generic methods its body names rather than
 * in anything it computes. Under ahead-of-time compilation, code exists only for the generic
 * instantiations that compiled code refers to, and each line here is one such reference. The calls
 * are independent of one another, so their order carries no meaning. Adding or removing a type
 * adds or drops only that one instantiation.
 */
using System;
using System.Collections.Generic;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.Reflection;
using ILRuntime.CLR.Utils;
using UnityEngine;
partial class CLR_StaticRef
{ 
    /// <summary>
    /// Takes any component and queries it once per type. Nothing is stored or returned, so callers
    /// get nothing back beyond the lookups themselves. Each line is a separate closed method, so a
    /// type that must be reachable through GetComponent&lt;T&gt; needs its own line; an entry for a
    /// base class does not stand in for its subclasses.
    /// </summary>
    public static void Method_Component_GetComponent(UnityEngine.Component ins)
    {
            // ins is dereferenced here first. A null argument therefore stops the method at this
            // line with NullReferenceException, and none of the later calls execute. The later
            // instantiations are still compiled in, because that depends on the references in the
            // body rather than on running them.
            ins.GetComponent<UnityEngine.Behaviour>();
            ins.GetComponent<UnityEngine.BillboardRenderer>();
            ins.GetComponent<UnityEngine.Camera>();
            ins.GetComponent<UnityEngine.FlareLayer>();
            ins.GetComponent<UnityEngine.OcclusionArea>();
            ins.GetComponent<UnityEngine.OcclusionPortal>();
            ins.GetComponent<UnityEngine.MeshFilter>();
            ins.GetComponent<UnityEngine.SkinnedMeshRenderer>();
            ins.GetComponent<UnityEngine.LensFlare>();
            // Renderer is the base type of entries such as SkinnedMeshRenderer above and
            // MeshRenderer below. At run time GetComponent<Renderer> would return any of them, yet
            // each still has its own line because GetComponent<Renderer> and
            // GetComponent<MeshRenderer> are different generic methods.
            ins.GetComponent<UnityEngine.Renderer>();
            ins.GetComponent<UnityEngine.Projector>();
            ins.GetComponent<UnityEngine.Skybox>();
            ins.GetComponent<UnityEngine.TrailRenderer>();
            ins.GetComponent<UnityEngine.LineRenderer>();
            ins.GetComponent<UnityEngine.MeshRenderer>();
            ins.GetComponent<UnityEngine.GUIElement>();
            ins.GetComponent<UnityEngine.GUITexture>();
            ins.GetComponent<UnityEngine.GUILayer>();
            ins.GetComponent<UnityEngine.Light>();
            ins.GetComponent<UnityEngine.LightProbeGroup>();
            ins.GetComponent<UnityEngine.LightProbeProxyVolume>();
            ins.GetComponent<UnityEngine.LODGroup>();
            // GetComponent<MonoBehaviour> matches the first script component on the object
            // whatever its concrete class, so this call serves lookups made through that base
            // type. Lookups by a script's own class are the separate entries further down.
            ins.GetComponent<UnityEngine.MonoBehaviour>();
            ins.GetComponent<UnityEngine.NetworkView>();
            ins.GetComponent<UnityEngine.RectTransform>();
            ins.GetComponent<UnityEngine.ReflectionProbe>();
            ins.GetComponent<UnityEngine.SpriteRenderer>();
            // Every GameObject carries a Transform, and RectTransform derives from it, so on a
            // live component this lookup finds something. Like every other result here, it is
            // discarded.
            ins.GetComponent<UnityEngine.Transform>();
            ins.GetComponent<UnityEngine.WindZone>();
            ins.GetComponent<UnityEngine.ParticleSystem>();
            ins.GetComponent<UnityEngine.ParticleSystemRenderer>();
            ins.GetComponent<UnityEngine.Rigidbody>();
            // Joint is followed by HingeJoint, SpringJoint and the other 3D joint types. The 2D
            // joints further down form a separate family under Joint2D, so both groups are listed
            // in full.
            ins.GetComponent<UnityEngine.Joint>();
            ins.GetComponent<UnityEngine.HingeJoint>();
            ins.GetComponent<UnityEngine.SpringJoint>();
            ins.GetComponent<UnityEngine.FixedJoint>();
            ins.GetComponent<UnityEngine.CharacterJoint>();
            ins.GetComponent<UnityEngine.ConfigurableJoint>();
            ins.GetComponent<UnityEngine.ConstantForce>();
            ins.GetComponent<UnityEngine.Collider>();
            ins.GetComponent<UnityEngine.BoxCollider>();
            ins.GetComponent<UnityEngine.SphereCollider>();
            ins.GetComponent<UnityEngine.MeshCollider>();
            ins.GetComponent<UnityEngine.CapsuleCollider>();
            ins.GetComponent<UnityEngine.CharacterController>();
            // From here the entries switch to 2D physics types. The 2D and 3D physics classes do
            // not derive from one another, so a lookup for one family returns null on an object
            // that holds only the other.
            ins.GetComponent<UnityEngine.CircleCollider2D>();
            ins.GetComponent<UnityEngine.BoxCollider2D>();
            ins.GetComponent<UnityEngine.Joint2D>();
            ins.GetComponent<UnityEngine.AreaEffector2D>();
            ins.GetComponent<UnityEngine.PlatformEffector2D>();
            ins.GetComponent<UnityEngine.Rigidbody2D>();
            ins.GetComponent<UnityEngine.Collider2D>();
            ins.GetComponent<UnityEngine.EdgeCollider2D>();
            ins.GetComponent<UnityEngine.CapsuleCollider2D>();
            ins.GetComponent<UnityEngine.PolygonCollider2D>();
            ins.GetComponent<UnityEngine.AnchoredJoint2D>();
            ins.GetComponent<UnityEngine.SpringJoint2D>();
            ins.GetComponent<UnityEngine.DistanceJoint2D>();
            ins.GetComponent<UnityEngine.FrictionJoint2D>();
            ins.GetComponent<UnityEngine.HingeJoint2D>();
            ins.GetComponent<UnityEngine.RelativeJoint2D>();
            ins.GetComponent<UnityEngine.SliderJoint2D>();
            ins.GetComponent<UnityEngine.TargetJoint2D>();
            ins.GetComponent<UnityEngine.FixedJoint2D>();
            ins.GetComponent<UnityEngine.WheelJoint2D>();
            ins.GetComponent<UnityEngine.PhysicsUpdateBehaviour2D>();
            ins.GetComponent<UnityEngine.ConstantForce2D>();
            ins.GetComponent<UnityEngine.Effector2D>();
            ins.GetComponent<UnityEngine.BuoyancyEffector2D>();
            ins.GetComponent<UnityEngine.PointEffector2D>();
            ins.GetComponent<UnityEngine.SurfaceEffector2D>();
            ins.GetComponent<UnityEngine.WheelCollider>();
            ins.GetComponent<UnityEngine.Cloth>();
            // Like the other engine types, these are written with their full namespace. As a
            // result, no using directive is needed for UnityEngine.AI, UnityEngine.UI,
            // UnityEngine.EventSystems or UnityEngine.Networking.Match.
            ins.GetComponent<UnityEngine.AI.NavMeshAgent>();
            ins.GetComponent<UnityEngine.AI.NavMeshObstacle>();
            ins.GetComponent<UnityEngine.AI.OffMeshLink>();
            ins.GetComponent<UnityEngine.AudioListener>();
            ins.GetComponent<UnityEngine.AudioSource>();
            ins.GetComponent<UnityEngine.AudioReverbZone>();
            ins.GetComponent<UnityEngine.AudioLowPassFilter>();
            ins.GetComponent<UnityEngine.AudioHighPassFilter>();
            ins.GetComponent<UnityEngine.AudioDistortionFilter>();
            ins.GetComponent<UnityEngine.AudioEchoFilter>();
            ins.GetComponent<UnityEngine.AudioChorusFilter>();
            ins.GetComponent<UnityEngine.AudioReverbFilter>();
            ins.GetComponent<UnityEngine.Animation>();
            ins.GetComponent<UnityEngine.Animator>();
            ins.GetComponent<UnityEngine.Terrain>();
            ins.GetComponent<UnityEngine.Tree>();
            ins.GetComponent<UnityEngine.GUIText>();
            ins.GetComponent<UnityEngine.TextMesh>();
            ins.GetComponent<UnityEngine.Canvas>();
            ins.GetComponent<UnityEngine.CanvasGroup>();
            ins.GetComponent<UnityEngine.CanvasRenderer>();
            ins.GetComponent<UnityEngine.TerrainCollider>();
            ins.GetComponent<UnityEngine.Networking.Match.NetworkMatch>();
            // This block lists the bases BaseInputModule and BaseRaycaster together with their
            // subclasses PointerInputModule, StandaloneInputModule, Physics2DRaycaster and
            // PhysicsRaycaster. As with the renderers, each type still needs its own
            // instantiation.
            ins.GetComponent<UnityEngine.EventSystems.EventSystem>();
            ins.GetComponent<UnityEngine.EventSystems.EventTrigger>();
            ins.GetComponent<UnityEngine.EventSystems.UIBehaviour>();
            ins.GetComponent<UnityEngine.EventSystems.BaseInput>();
            ins.GetComponent<UnityEngine.EventSystems.BaseInputModule>();
            ins.GetComponent<UnityEngine.EventSystems.PointerInputModule>();
            ins.GetComponent<UnityEngine.EventSystems.StandaloneInputModule>();
            ins.GetComponent<UnityEngine.EventSystems.BaseRaycaster>();
            ins.GetComponent<UnityEngine.EventSystems.Physics2DRaycaster>();
            ins.GetComponent<UnityEngine.EventSystems.PhysicsRaycaster>();
            // The UnityEngine.UI block includes bases such as Graphic, MaskableGraphic,
            // Selectable, LayoutGroup and BaseMeshEffect. Code that fetches a control through one
            // of these bases uses those instantiations, not the ones for the concrete controls.
            ins.GetComponent<UnityEngine.UI.Button>();
            ins.GetComponent<UnityEngine.UI.Dropdown>();
            ins.GetComponent<UnityEngine.UI.Graphic>();
            ins.GetComponent<UnityEngine.UI.GraphicRaycaster>();
            ins.GetComponent<UnityEngine.UI.Image>();
            ins.GetComponent<UnityEngine.UI.InputField>();
            ins.GetComponent<UnityEngine.UI.Mask>();
            ins.GetComponent<UnityEngine.UI.MaskableGraphic>();
            ins.GetComponent<UnityEngine.UI.RawImage>();
            ins.GetComponent<UnityEngine.UI.RectMask2D>();
            ins.GetComponent<UnityEngine.UI.Scrollbar>();
            ins.GetComponent<UnityEngine.UI.ScrollRect>();
            ins.GetComponent<UnityEngine.UI.Selectable>();
            ins.GetComponent<UnityEngine.UI.Slider>();
            ins.GetComponent<UnityEngine.UI.Text>();
            ins.GetComponent<UnityEngine.UI.Toggle>();
            ins.GetComponent<UnityEngine.UI.ToggleGroup>();
            ins.GetComponent<UnityEngine.UI.AspectRatioFitter>();
            ins.GetComponent<UnityEngine.UI.CanvasScaler>();
            ins.GetComponent<UnityEngine.UI.ContentSizeFitter>();
            ins.GetComponent<UnityEngine.UI.GridLayoutGroup>();
            ins.GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
            ins.GetComponent<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
            ins.GetComponent<UnityEngine.UI.LayoutElement>();
            ins.GetComponent<UnityEngine.UI.LayoutGroup>();
            ins.GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
            ins.GetComponent<UnityEngine.UI.BaseMeshEffect>();
            ins.GetComponent<UnityEngine.UI.Outline>();
            ins.GetComponent<UnityEngine.UI.PositionAsUV1>();
            ins.GetComponent<UnityEngine.UI.Shadow>();
            // From here most type arguments come from the global namespace or from third-party
            // namespaces. The file compiles only while each named class exists in the build, so
            // deleting such a class also requires deleting its line here.
            ins.GetComponent<BuglyInit>();
            ins.GetComponent<EZCameraShake.CameraShaker>();
            ins.GetComponent<I2.CoroutineManager>();
            ins.GetComponent<I2.Loc.CoroutineManager>();
            ins.GetComponent<I2.Loc.LanguageSource>();
            ins.GetComponent<I2.Loc.Localize>();
            ins.GetComponent<I2.Loc.LocalizeDropdown>();
            ins.GetComponent<I2.Loc.AutoChangeCultureInfo>();
            ins.GetComponent<I2.Loc.LocalizationParamsManager>();
            ins.GetComponent<I2.Loc.RegisterGlobalParameters>();
            ins.GetComponent<I2.Loc.ResourceManager>();
            ins.GetComponent<I2.Loc.SetLanguage>();
            // The project classes that follow are in no required order. To make another class
            // reachable through GetComponent<T>, copy any line and change its type argument.
            ins.GetComponent<AudioManager>();
            ins.GetComponent<SoundTrigger>();
            ins.GetComponent<WeaponController>();
            ins.GetComponent<_BattleEffectSystem>();
            ins.GetComponent<_BattlePreload>();
            ins.GetComponent<_BattleShipUi>();
            ins.GetComponent<BlurBg>();
            ins.GetComponent<BlurEffect>();
            ins.GetComponent<ObjectGroup>();
            ins.GetComponent<_AssetsManager>();
            ins.GetComponent<__Game__>();
            ins.GetComponent<_ChangePlayerImg>();
            ins.GetComponent<_Login>();
            ins.GetComponent<_LoginBg>();
            ins.GetComponent<_LoginLogo>();
            ins.GetComponent<_Notice>();
            ins.GetComponent<_OpDirector>();
            ins.GetComponent<_ServerListItem>();
            ins.GetComponent<_ServerNotice>();
            ins.GetComponent<_StartAnimation>();
            ins.GetComponent<_SwitchServerList>();
            ins.GetComponent<AlwaysLookAtNextPosition>();
            ins.GetComponent<CameraShakerController>();
            ins.GetComponent<Delay>();
            ins.GetComponent<DelayDestroy>();
            ins.GetComponent<EffectOrderUtil>();
            ins.GetComponent<EffectTextGradient>();
            ins.GetComponent<ModelAlpha>();
            ins.GetComponent<MovingTracker>();
            ins.GetComponent<Orbit2D>();
            ins.GetComponent<PrefabLightmapData>();
            ins.GetComponent<ShipDie>();
            ins.GetComponent<StarFlickering_world>();
            ins.GetComponent<TouchRotateModel>();
            ins.GetComponent<UIDepth>();
            ins.GetComponent<_AnimationRandomDelay>();
            ins.GetComponent<_AnimatorContinueOnEnable>();
            ins.GetComponent<_BillBoard>();
            ins.GetComponent<_BillBoard_UpdatePerFrame>();
            ins.GetComponent<_CameraMove>();
            ins.GetComponent<_CameraMove_Galaxy>();
            ins.GetComponent<_ItemVisibleSetting>();
            ins.GetComponent<_WorldTouchPanel>();
            ins.GetComponent<TimeManager>();
            ins.GetComponent<TouchDrag>();
            ins.GetComponent<UpdateManager>();
            ins.GetComponent<_CityTouchMove>();
            ins.GetComponent<_Downloader>();
            ins.GetComponent<_ModelClickable>();
            ins.GetComponent<_SubTitle>();
            ins.GetComponent<CameraToSpaceScroll>();
            ins.GetComponent<_LightPotRunner>();
            ins.GetComponent<_PirateAnim>();
            ins.GetComponent<_TextCountNum>();
            ins.GetComponent<_TextCountNumber>();
            ins.GetComponent<_TextCountTime>();
            ins.GetComponent<SetGridVisible>();
            ins.GetComponent<ImageShine>();
            ins.GetComponent<_SBG_broadcast>();
            ins.GetComponent<_SBG_fleetShip>();
            ins.GetComponent<_SBG_joinPanel>();
            ins.GetComponent<_SBG_planetPanel>();
            ins.GetComponent<_SpaceBattleGuide>();
            ins.GetComponent<_AreaBoard>();
            ins.GetComponent<_BaseWarpEffectControl>();
            ins.GetComponent<_FleetLine>();
            ins.GetComponent<_GalaxyRotate>();
            ins.GetComponent<_Galaxy_NameTag>();
            ins.GetComponent<_SpaceScroll>();
            ins.GetComponent<_WorldMeteor>();
            ins.GetComponent<HelloWorld>();
            ins.GetComponent<Invocation>();
            ins.GetComponent<DelegateDemo>();
            ins.GetComponent<Inheritance>();
            ins.GetComponent<CLRRedirectionDemo>();
            ins.GetComponent<CoroutineDemo>();
            // The nested Adaptor type is named through its enclosing class MonoBehaviourAdapter.
            // Even if Adaptor derives from MonoBehaviour, its lookup is distinct from the
            // MonoBehaviour one above, because the generic argument differs.
            ins.GetComponent<MonoBehaviourAdapter.Adaptor>();
            ins.GetComponent<MonoBehaviourDemo>();
            ins.GetComponent<ReflectionDemo>();
            ins.GetComponent<LitJsonDemo>();
            ins.GetComponent<ValueTypeBindingDemo>();
            ins.GetComponent<CameraManager>();
            ins.GetComponent<_Scheduler>();
            ins.GetComponent<FeatureSwitch>();
            ins.GetComponent<_LoadingProfiler>();
            ins.GetComponent<QuickLocalize>();
            ins.GetComponent<_JDHttp>();
            ins.GetComponent<_JDSocketManager>();
            ins.GetComponent<_NetworkLoading>();
            ins.GetComponent<_TouchBlockLayer>();
            ins.GetComponent<LocalAccount>();
            ins.GetComponent<SDKInterface>();
            ins.GetComponent<CameraAdapt>();
            ins.GetComponent<ContinuousSlider>();
            // UnityEngine.UI.EmptyButton uses the engine's UI namespace but sits among the project
            // classes rather than in the UnityEngine.UI block. Its position has no effect, since
            // the calls are independent.
            ins.GetComponent<UnityEngine.UI.EmptyButton>();
            ins.GetComponent<InputFieldLimit>();
            ins.GetComponent<JDCanvasScaler>();
            ins.GetComponent<Text4Coord>();
            ins.GetComponent<TextUnderLine>();
            ins.GetComponent<UIPolygon>();
            ins.GetComponent<CameraRotateRound>();
            ins.GetComponent<_AlertError>();
            ins.GetComponent<_AlertLoading>();
            ins.GetComponent<_AlertOk>();
            ins.GetComponent<_AlertYesNo>();
            ins.GetComponent<_AlertYesNoWithPrompt>();
            ins.GetComponent<_FpsCounter>();
            ins.GetComponent<_Hint>();
            ins.GetComponent<_HintOld>();
            ins.GetComponent<_ListItem>();
            ins.GetComponent<_ListView>();
            ins.GetComponent<TestTemplate>();
            // From here the type arguments are interfaces rather than classes. GetComponent<T>
            // with an interface returns a component on the object that implements it, so these
            // instantiations serve lookups by capability without naming a concrete script.
            ins.GetComponent<System.Collections.IEnumerable>();
            ins.GetComponent<UnityEngine.ICanvasRaycastFilter>();
            ins.GetComponent<UnityEngine.EventSystems.IPointerEnterHandler>();
            // IEventSystemHandler is the interface that the surrounding pointer, drag, select,
            // submit and cancel handler interfaces extend. A lookup through it can match any of
            // their implementers, yet each narrower interface still gets its own instantiation.
            ins.GetComponent<UnityEngine.EventSystems.IEventSystemHandler>();
            ins.GetComponent<UnityEngine.EventSystems.IPointerExitHandler>();
            ins.GetComponent<UnityEngine.EventSystems.IPointerDownHandler>();
            ins.GetComponent<UnityEngine.EventSystems.IPointerUpHandler>();
            ins.GetComponent<UnityEngine.EventSystems.IPointerClickHandler>();
            ins.GetComponent<UnityEngine.EventSystems.IInitializePotentialDragHandler>();
            ins.GetComponent<UnityEngine.EventSystems.IBeginDragHandler>();
            ins.GetComponent<UnityEngine.EventSystems.IDragHandler>();
            ins.GetComponent<UnityEngine.EventSystems.IEndDragHandler>();
            ins.GetComponent<UnityEngine.EventSystems.IDropHandler>();
            ins.GetComponent<UnityEngine.EventSystems.IScrollHandler>();
            ins.GetComponent<UnityEngine.EventSystems.IUpdateSelectedHandler>();
            ins.GetComponent<UnityEngine.EventSystems.ISelectHandler>();
            ins.GetComponent<UnityEngine.EventSystems.IDeselectHandler>();
            ins.GetComponent<UnityEngine.EventSystems.IMoveHandler>();
            ins.GetComponent<UnityEngine.EventSystems.ISubmitHandler>();
            ins.GetComponent<UnityEngine.EventSystems.ICancelHandler>();
            // These interfaces cover canvas rebuild, layout, clipping, masking and mesh
            // modification. ILayoutGroup and ILayoutSelfController both extend ILayoutController,
            // and all three are listed for the same reason as the class hierarchies above.
            ins.GetComponent<UnityEngine.UI.ICanvasElement>();
            ins.GetComponent<UnityEngine.ISerializationCallbackReceiver>();
            ins.GetComponent<UnityEngine.UI.ILayoutElement>();
            ins.GetComponent<UnityEngine.UI.IClippable>();
            ins.GetComponent<UnityEngine.UI.IMaskable>();
            ins.GetComponent<UnityEngine.UI.IMaterialModifier>();
            ins.GetComponent<UnityEngine.UI.IClipper>();
            ins.GetComponent<UnityEngine.UI.ILayoutGroup>();
            ins.GetComponent<UnityEngine.UI.ILayoutController>();
            ins.GetComponent<UnityEngine.UI.ILayoutSelfController>();
            ins.GetComponent<UnityEngine.UI.ILayoutIgnorer>();
            ins.GetComponent<UnityEngine.UI.IMeshModifier>();
            ins.GetComponent<I2.Loc.ILocalizationParamsManager>();
            // System.IComparable, like System.Collections.IEnumerable above, is a framework
            // interface rather than an engine one. The lookup finds something only when a
            // component on the object implements it.
            ins.GetComponent<System.IComparable>();
            ins.GetComponent<_PlanetEffect>();
            // CrossBindingAdaptorType is the only type argument written with an ILRuntime
            // namespace, and it is the last call. New entries can go after it or anywhere else in
            // the list without changing behaviour.
            ins.GetComponent<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>();
    }
}
