/*
 * Names about three hundred closed instantiations of Component.GetComponentsInChildren<T>, one per
 * line, and throws every returned array away. The single method reads no fields and keeps no
 * state, and no call depends on another, so the calls can run in any order. Its lasting effect is
 * that each instantiation is statically referenced in compiled code. If it is ever run, each line
 * searches the hierarchy under the argument and allocates a fresh array, so one call costs about
 * three hundred hierarchy walks.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.Reflection;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.Runtime;

#pragma warning disable 169, 219
partial class CLR_StaticRef
{
    /// <summary>
    /// Takes any live Component and returns nothing; every call below uses the parameterless
    /// overload, so each search covers the component's own GameObject and its active descendants,
    /// not inactive children. A null argument makes the first call throw a NullReferenceException,
    /// so no later line runs. To reference a new type, add one more line of the same form; the type
    /// must be visible to this class, or the file fails to compile.
    /// </summary>
    public static void Method_Component_GetComponentsInChildren(UnityEngine.Component ins)
    {
        // Behaviour is a base type, so this search also returns every MonoBehaviour, Camera, Light
        // and other Behaviour-derived component. The later lines for those derived types are still
        // separate references, because each type argument is its own method instantiation.
        ins.GetComponentsInChildren<UnityEngine.Behaviour>();
        ins.GetComponentsInChildren<UnityEngine.BillboardRenderer>();
        ins.GetComponentsInChildren<UnityEngine.Camera>();
        ins.GetComponentsInChildren<UnityEngine.FlareLayer>();
        ins.GetComponentsInChildren<UnityEngine.OcclusionArea>();
        ins.GetComponentsInChildren<UnityEngine.OcclusionPortal>();
        ins.GetComponentsInChildren<UnityEngine.MeshFilter>();
        ins.GetComponentsInChildren<UnityEngine.SkinnedMeshRenderer>();
        ins.GetComponentsInChildren<UnityEngine.LensFlare>();
        // Renderer is the common base of the mesh, skinned, trail, line, sprite and particle
        // renderers listed nearby, so this single search already returns all of them together.
        ins.GetComponentsInChildren<UnityEngine.Renderer>();
        ins.GetComponentsInChildren<UnityEngine.Projector>();
        ins.GetComponentsInChildren<UnityEngine.Skybox>();
        ins.GetComponentsInChildren<UnityEngine.TrailRenderer>();
        ins.GetComponentsInChildren<UnityEngine.LineRenderer>();
        // A derived type needs its own line even though the Renderer line matches it. Deleting
        // this line drops the MeshRenderer instantiation, not the objects it would find.
        ins.GetComponentsInChildren<UnityEngine.MeshRenderer>();
        ins.GetComponentsInChildren<UnityEngine.GUIElement>();
        ins.GetComponentsInChildren<UnityEngine.GUITexture>();
        ins.GetComponentsInChildren<UnityEngine.GUILayer>();
        ins.GetComponentsInChildren<UnityEngine.Light>();
        ins.GetComponentsInChildren<UnityEngine.LightProbeGroup>();
        ins.GetComponentsInChildren<UnityEngine.LightProbeProxyVolume>();
        ins.GetComponentsInChildren<UnityEngine.LODGroup>();
        // MonoBehaviour matches every script component in the hierarchy, including all the
        // non-UnityEngine component types named further down that derive from it.
        ins.GetComponentsInChildren<UnityEngine.MonoBehaviour>();
        ins.GetComponentsInChildren<UnityEngine.NetworkView>();
        // RectTransform derives from Transform, so objects found here are also returned by the
        // Transform search three lines below.
        ins.GetComponentsInChildren<UnityEngine.RectTransform>();
        ins.GetComponentsInChildren<UnityEngine.ReflectionProbe>();
        ins.GetComponentsInChildren<UnityEngine.SpriteRenderer>();
        // Every GameObject carries a Transform or a RectTransform, so for a live argument this
        // result is never empty. Its own object alone gives a length of at least 1, and a parent
        // with two active children gives at least 3.
        ins.GetComponentsInChildren<UnityEngine.Transform>();
        ins.GetComponentsInChildren<UnityEngine.WindZone>();
        ins.GetComponentsInChildren<UnityEngine.ParticleSystem>();
        ins.GetComponentsInChildren<UnityEngine.ParticleSystemRenderer>();
        ins.GetComponentsInChildren<UnityEngine.Rigidbody>();
        // Joint is the base of the hinge, spring, fixed, character and configurable joints that
        // follow, so this search returns all of them in one array.
        ins.GetComponentsInChildren<UnityEngine.Joint>();
        ins.GetComponentsInChildren<UnityEngine.HingeJoint>();
        ins.GetComponentsInChildren<UnityEngine.SpringJoint>();
        ins.GetComponentsInChildren<UnityEngine.FixedJoint>();
        ins.GetComponentsInChildren<UnityEngine.CharacterJoint>();
        ins.GetComponentsInChildren<UnityEngine.ConfigurableJoint>();
        ins.GetComponentsInChildren<UnityEngine.ConstantForce>();
        // Collider covers the box, sphere, mesh, capsule, wheel and terrain colliders listed in
        // this method. It does not match the 2D colliders, which derive from Collider2D instead.
        ins.GetComponentsInChildren<UnityEngine.Collider>();
        ins.GetComponentsInChildren<UnityEngine.BoxCollider>();
        ins.GetComponentsInChildren<UnityEngine.SphereCollider>();
        ins.GetComponentsInChildren<UnityEngine.MeshCollider>();
        ins.GetComponentsInChildren<UnityEngine.CapsuleCollider>();
        ins.GetComponentsInChildren<UnityEngine.CharacterController>();
        ins.GetComponentsInChildren<UnityEngine.CircleCollider2D>();
        ins.GetComponentsInChildren<UnityEngine.BoxCollider2D>();
        ins.GetComponentsInChildren<UnityEngine.Joint2D>();
        ins.GetComponentsInChildren<UnityEngine.AreaEffector2D>();
        ins.GetComponentsInChildren<UnityEngine.PlatformEffector2D>();
        ins.GetComponentsInChildren<UnityEngine.Rigidbody2D>();
        // Collider2D is the base for the circle, box, edge, capsule and polygon 2D colliders
        // around it. The order of these lines carries no meaning, since no call reads another
        // call's result.
        ins.GetComponentsInChildren<UnityEngine.Collider2D>();
        ins.GetComponentsInChildren<UnityEngine.EdgeCollider2D>();
        ins.GetComponentsInChildren<UnityEngine.CapsuleCollider2D>();
        ins.GetComponentsInChildren<UnityEngine.PolygonCollider2D>();
        // AnchoredJoint2D sits between Joint2D and most of the 2D joints below it, so a component
        // can appear in up to three of these arrays.
        ins.GetComponentsInChildren<UnityEngine.AnchoredJoint2D>();
        ins.GetComponentsInChildren<UnityEngine.SpringJoint2D>();
        ins.GetComponentsInChildren<UnityEngine.DistanceJoint2D>();
        ins.GetComponentsInChildren<UnityEngine.FrictionJoint2D>();
        ins.GetComponentsInChildren<UnityEngine.HingeJoint2D>();
        ins.GetComponentsInChildren<UnityEngine.RelativeJoint2D>();
        ins.GetComponentsInChildren<UnityEngine.SliderJoint2D>();
        ins.GetComponentsInChildren<UnityEngine.TargetJoint2D>();
        ins.GetComponentsInChildren<UnityEngine.FixedJoint2D>();
        ins.GetComponentsInChildren<UnityEngine.WheelJoint2D>();
        // PhysicsUpdateBehaviour2D is the base of ConstantForce2D and the 2D effectors that
        // follow, so this search overlaps with each of those lines.
        ins.GetComponentsInChildren<UnityEngine.PhysicsUpdateBehaviour2D>();
        ins.GetComponentsInChildren<UnityEngine.ConstantForce2D>();
        ins.GetComponentsInChildren<UnityEngine.Effector2D>();
        ins.GetComponentsInChildren<UnityEngine.BuoyancyEffector2D>();
        ins.GetComponentsInChildren<UnityEngine.PointEffector2D>();
        ins.GetComponentsInChildren<UnityEngine.SurfaceEffector2D>();
        ins.GetComponentsInChildren<UnityEngine.WheelCollider>();
        ins.GetComponentsInChildren<UnityEngine.Cloth>();
        // These three navigation types come from the UnityEngine.AI namespace. They are searched
        // in the same way as the engine types above.
        ins.GetComponentsInChildren<UnityEngine.AI.NavMeshAgent>();
        ins.GetComponentsInChildren<UnityEngine.AI.NavMeshObstacle>();
        ins.GetComponentsInChildren<UnityEngine.AI.OffMeshLink>();
        ins.GetComponentsInChildren<UnityEngine.AudioListener>();
        ins.GetComponentsInChildren<UnityEngine.AudioSource>();
        ins.GetComponentsInChildren<UnityEngine.AudioReverbZone>();
        ins.GetComponentsInChildren<UnityEngine.AudioLowPassFilter>();
        ins.GetComponentsInChildren<UnityEngine.AudioHighPassFilter>();
        ins.GetComponentsInChildren<UnityEngine.AudioDistortionFilter>();
        ins.GetComponentsInChildren<UnityEngine.AudioEchoFilter>();
        ins.GetComponentsInChildren<UnityEngine.AudioChorusFilter>();
        ins.GetComponentsInChildren<UnityEngine.AudioReverbFilter>();
        ins.GetComponentsInChildren<UnityEngine.Animation>();
        ins.GetComponentsInChildren<UnityEngine.Animator>();
        ins.GetComponentsInChildren<UnityEngine.Terrain>();
        ins.GetComponentsInChildren<UnityEngine.Tree>();
        ins.GetComponentsInChildren<UnityEngine.GUIText>();
        ins.GetComponentsInChildren<UnityEngine.TextMesh>();
        ins.GetComponentsInChildren<UnityEngine.Canvas>();
        ins.GetComponentsInChildren<UnityEngine.CanvasGroup>();
        ins.GetComponentsInChildren<UnityEngine.CanvasRenderer>();
        ins.GetComponentsInChildren<UnityEngine.TerrainCollider>();
        ins.GetComponentsInChildren<UnityEngine.Networking.Match.NetworkMatch>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.EventSystem>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.EventTrigger>();
        // UIBehaviour is the base of the event-system and UI components from here down to the mesh
        // effects. This search therefore overlaps heavily with the lines that follow.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.UIBehaviour>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseInput>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseInputModule>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.PointerInputModule>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.StandaloneInputModule>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseRaycaster>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.Physics2DRaycaster>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.PhysicsRaycaster>();
        ins.GetComponentsInChildren<UnityEngine.UI.Button>();
        ins.GetComponentsInChildren<UnityEngine.UI.Dropdown>();
        // Graphic is the base of MaskableGraphic, Image, RawImage and Text, so this search also
        // returns all of those.
        ins.GetComponentsInChildren<UnityEngine.UI.Graphic>();
        ins.GetComponentsInChildren<UnityEngine.UI.GraphicRaycaster>();
        ins.GetComponentsInChildren<UnityEngine.UI.Image>();
        ins.GetComponentsInChildren<UnityEngine.UI.InputField>();
        ins.GetComponentsInChildren<UnityEngine.UI.Mask>();
        ins.GetComponentsInChildren<UnityEngine.UI.MaskableGraphic>();
        ins.GetComponentsInChildren<UnityEngine.UI.RawImage>();
        ins.GetComponentsInChildren<UnityEngine.UI.RectMask2D>();
        ins.GetComponentsInChildren<UnityEngine.UI.Scrollbar>();
        ins.GetComponentsInChildren<UnityEngine.UI.ScrollRect>();
        // Selectable is the base of Button, Dropdown, InputField, Scrollbar, Slider and Toggle, so
        // each of those controls is returned here as well.
        ins.GetComponentsInChildren<UnityEngine.UI.Selectable>();
        ins.GetComponentsInChildren<UnityEngine.UI.Slider>();
        ins.GetComponentsInChildren<UnityEngine.UI.Text>();
        ins.GetComponentsInChildren<UnityEngine.UI.Toggle>();
        ins.GetComponentsInChildren<UnityEngine.UI.ToggleGroup>();
        ins.GetComponentsInChildren<UnityEngine.UI.AspectRatioFitter>();
        ins.GetComponentsInChildren<UnityEngine.UI.CanvasScaler>();
        ins.GetComponentsInChildren<UnityEngine.UI.ContentSizeFitter>();
        ins.GetComponentsInChildren<UnityEngine.UI.GridLayoutGroup>();
        ins.GetComponentsInChildren<UnityEngine.UI.HorizontalLayoutGroup>();
        ins.GetComponentsInChildren<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
        ins.GetComponentsInChildren<UnityEngine.UI.LayoutElement>();
        ins.GetComponentsInChildren<UnityEngine.UI.LayoutGroup>();
        ins.GetComponentsInChildren<UnityEngine.UI.VerticalLayoutGroup>();
        // BaseMeshEffect is the base of Shadow, Outline and PositionAsUV1. Outline in turn derives
        // from Shadow, so an Outline appears in three of these arrays.
        ins.GetComponentsInChildren<UnityEngine.UI.BaseMeshEffect>();
        ins.GetComponentsInChildren<UnityEngine.UI.Outline>();
        ins.GetComponentsInChildren<UnityEngine.UI.PositionAsUV1>();
        ins.GetComponentsInChildren<UnityEngine.UI.Shadow>();
        // From here down to the adaptor lines, the type arguments lie outside the UnityEngine
        // namespaces. Each must be a Component type or an interface type for its line to compile
        // with this generic method.
        ins.GetComponentsInChildren<BuglyInit>();
        ins.GetComponentsInChildren<EZCameraShake.CameraShaker>();
        ins.GetComponentsInChildren<I2.CoroutineManager>();
        ins.GetComponentsInChildren<I2.Loc.CoroutineManager>();
        ins.GetComponentsInChildren<I2.Loc.LanguageSource>();
        ins.GetComponentsInChildren<I2.Loc.Localize>();
        ins.GetComponentsInChildren<I2.Loc.LocalizeDropdown>();
        ins.GetComponentsInChildren<I2.Loc.AutoChangeCultureInfo>();
        ins.GetComponentsInChildren<I2.Loc.LocalizationParamsManager>();
        ins.GetComponentsInChildren<I2.Loc.RegisterGlobalParameters>();
        ins.GetComponentsInChildren<I2.Loc.ResourceManager>();
        ins.GetComponentsInChildren<I2.Loc.SetLanguage>();
        // Like the engine types, these project-level types are only named as type arguments, and
        // nothing is done with any returned array.
        ins.GetComponentsInChildren<AudioManager>();
        ins.GetComponentsInChildren<SoundTrigger>();
        ins.GetComponentsInChildren<WeaponController>();
        ins.GetComponentsInChildren<_BattleEffectSystem>();
        ins.GetComponentsInChildren<_BattlePreload>();
        ins.GetComponentsInChildren<_BattleShipUi>();
        ins.GetComponentsInChildren<BlurBg>();
        ins.GetComponentsInChildren<BlurEffect>();
        ins.GetComponentsInChildren<ObjectGroup>();
        ins.GetComponentsInChildren<_AssetsManager>();
        ins.GetComponentsInChildren<__Game__>();
        ins.GetComponentsInChildren<_ChangePlayerImg>();
        ins.GetComponentsInChildren<_Login>();
        ins.GetComponentsInChildren<_LoginBg>();
        ins.GetComponentsInChildren<_LoginLogo>();
        ins.GetComponentsInChildren<_Notice>();
        ins.GetComponentsInChildren<_OpDirector>();
        ins.GetComponentsInChildren<_ServerListItem>();
        ins.GetComponentsInChildren<_ServerNotice>();
        ins.GetComponentsInChildren<_StartAnimation>();
        ins.GetComponentsInChildren<_SwitchServerList>();
        ins.GetComponentsInChildren<AlwaysLookAtNextPosition>();
        ins.GetComponentsInChildren<CameraShakerController>();
        ins.GetComponentsInChildren<Delay>();
        ins.GetComponentsInChildren<DelayDestroy>();
        ins.GetComponentsInChildren<EffectOrderUtil>();
        ins.GetComponentsInChildren<EffectTextGradient>();
        ins.GetComponentsInChildren<ModelAlpha>();
        ins.GetComponentsInChildren<MovingTracker>();
        ins.GetComponentsInChildren<Orbit2D>();
        ins.GetComponentsInChildren<PrefabLightmapData>();
        ins.GetComponentsInChildren<ShipDie>();
        ins.GetComponentsInChildren<StarFlickering_world>();
        ins.GetComponentsInChildren<TouchRotateModel>();
        ins.GetComponentsInChildren<UIDepth>();
        ins.GetComponentsInChildren<_AnimationRandomDelay>();
        ins.GetComponentsInChildren<_AnimatorContinueOnEnable>();
        ins.GetComponentsInChildren<_BillBoard>();
        ins.GetComponentsInChildren<_BillBoard_UpdatePerFrame>();
        ins.GetComponentsInChildren<_CameraMove>();
        ins.GetComponentsInChildren<_CameraMove_Galaxy>();
        ins.GetComponentsInChildren<_ItemVisibleSetting>();
        ins.GetComponentsInChildren<_WorldTouchPanel>();
        ins.GetComponentsInChildren<TimeManager>();
        ins.GetComponentsInChildren<TouchDrag>();
        ins.GetComponentsInChildren<UpdateManager>();
        ins.GetComponentsInChildren<_CityTouchMove>();
        ins.GetComponentsInChildren<_Downloader>();
        ins.GetComponentsInChildren<_ModelClickable>();
        ins.GetComponentsInChildren<_SubTitle>();
        ins.GetComponentsInChildren<CameraToSpaceScroll>();
        ins.GetComponentsInChildren<_LightPotRunner>();
        ins.GetComponentsInChildren<_PirateAnim>();
        ins.GetComponentsInChildren<_TextCountNum>();
        ins.GetComponentsInChildren<_TextCountNumber>();
        ins.GetComponentsInChildren<_TextCountTime>();
        ins.GetComponentsInChildren<SetGridVisible>();
        ins.GetComponentsInChildren<ImageShine>();
        ins.GetComponentsInChildren<_SBG_broadcast>();
        ins.GetComponentsInChildren<_SBG_fleetShip>();
        ins.GetComponentsInChildren<_SBG_joinPanel>();
        ins.GetComponentsInChildren<_SBG_planetPanel>();
        ins.GetComponentsInChildren<_SpaceBattleGuide>();
        ins.GetComponentsInChildren<_AreaBoard>();
        ins.GetComponentsInChildren<_BaseWarpEffectControl>();
        ins.GetComponentsInChildren<_FleetLine>();
        ins.GetComponentsInChildren<_GalaxyRotate>();
        ins.GetComponentsInChildren<_Galaxy_NameTag>();
        ins.GetComponentsInChildren<_SpaceScroll>();
        ins.GetComponentsInChildren<_WorldMeteor>();
        ins.GetComponentsInChildren<HelloWorld>();
        ins.GetComponentsInChildren<Invocation>();
        ins.GetComponentsInChildren<DelegateDemo>();
        ins.GetComponentsInChildren<Inheritance>();
        ins.GetComponentsInChildren<CLRRedirectionDemo>();
        ins.GetComponentsInChildren<CoroutineDemo>();
        // A nested type is named through its enclosing class, so if the outer or inner name
        // changes this line has to change with it.
        ins.GetComponentsInChildren<MonoBehaviourAdapter.Adaptor>();
        ins.GetComponentsInChildren<MonoBehaviourDemo>();
        ins.GetComponentsInChildren<ReflectionDemo>();
        ins.GetComponentsInChildren<LitJsonDemo>();
        ins.GetComponentsInChildren<ValueTypeBindingDemo>();
        ins.GetComponentsInChildren<CameraManager>();
        ins.GetComponentsInChildren<_Scheduler>();
        ins.GetComponentsInChildren<FeatureSwitch>();
        ins.GetComponentsInChildren<_LoadingProfiler>();
        ins.GetComponentsInChildren<QuickLocalize>();
        ins.GetComponentsInChildren<_JDHttp>();
        ins.GetComponentsInChildren<_JDSocketManager>();
        ins.GetComponentsInChildren<_NetworkLoading>();
        ins.GetComponentsInChildren<_TouchBlockLayer>();
        ins.GetComponentsInChildren<LocalAccount>();
        ins.GetComponentsInChildren<SDKInterface>();
        ins.GetComponentsInChildren<CameraAdapt>();
        ins.GetComponentsInChildren<ContinuousSlider>();
        // This line names a type inside the UnityEngine.UI namespace that is not one of the engine
        // UI controls listed earlier. It is still handled exactly like every other line.
        ins.GetComponentsInChildren<UnityEngine.UI.EmptyButton>();
        ins.GetComponentsInChildren<InputFieldLimit>();
        ins.GetComponentsInChildren<JDCanvasScaler>();
        ins.GetComponentsInChildren<Text4Coord>();
        ins.GetComponentsInChildren<TextUnderLine>();
        ins.GetComponentsInChildren<UIPolygon>();
        ins.GetComponentsInChildren<CameraRotateRound>();
        ins.GetComponentsInChildren<_AlertError>();
        ins.GetComponentsInChildren<_AlertLoading>();
        ins.GetComponentsInChildren<_AlertOk>();
        ins.GetComponentsInChildren<_AlertYesNo>();
        ins.GetComponentsInChildren<_AlertYesNoWithPrompt>();
        ins.GetComponentsInChildren<_FpsCounter>();
        ins.GetComponentsInChildren<_Hint>();
        ins.GetComponentsInChildren<_HintOld>();
        ins.GetComponentsInChildren<_ListItem>();
        ins.GetComponentsInChildren<_ListView>();
        ins.GetComponentsInChildren<TestTemplate>();
        // The type argument from here on may be an interface, and the search then returns
        // components whose class implements it. Transform implements
        // System.Collections.IEnumerable, so for a live argument this result is never empty.
        ins.GetComponentsInChildren<System.Collections.IEnumerable>();
        // Interface searches run the same hierarchy walk as class searches, and each match comes
        // back typed as the interface, not as Component.
        ins.GetComponentsInChildren<UnityEngine.ICanvasRaycastFilter>();
        // Each pointer, drag, select and submit handler interface below gets its own
        // instantiation, even though they all extend IEventSystemHandler, which is listed on the
        // next line.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerEnterHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IEventSystemHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerExitHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerDownHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerUpHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerClickHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IInitializePotentialDragHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IBeginDragHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDragHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IEndDragHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDropHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IScrollHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IUpdateSelectedHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ISelectHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDeselectHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IMoveHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ISubmitHandler>();
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ICancelHandler>();
        // These UI interfaces are searched the same way. A component implementing several of them,
        // such as a layout group, is returned once in each matching array.
        ins.GetComponentsInChildren<UnityEngine.UI.ICanvasElement>();
        ins.GetComponentsInChildren<UnityEngine.ISerializationCallbackReceiver>();
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutElement>();
        ins.GetComponentsInChildren<UnityEngine.UI.IClippable>();
        ins.GetComponentsInChildren<UnityEngine.UI.IMaskable>();
        ins.GetComponentsInChildren<UnityEngine.UI.IMaterialModifier>();
        ins.GetComponentsInChildren<UnityEngine.UI.IClipper>();
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutGroup>();
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutController>();
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutSelfController>();
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutIgnorer>();
        ins.GetComponentsInChildren<UnityEngine.UI.IMeshModifier>();
        // An interface from a namespace outside UnityEngine works the same way; only the
        // components that implement it are returned.
        ins.GetComponentsInChildren<I2.Loc.ILocalizationParamsManager>();
        // System.IComparable is matched only by components whose class implements it. The result
        // may be empty, which is not an error and simply yields a zero-length array.
        ins.GetComponentsInChildren<System.IComparable>();
        // A class type placed after the interface lines is searched the same way. Its position has
        // no effect on the result.
        ins.GetComponentsInChildren<_PlanetEffect>();
        // CrossBindingAdaptorType comes from the ILRuntime.Runtime.Enviorment namespace, which
        // this file imports. Searching by it returns components whose class is or implements that
        // type. This is the last instantiation the method references before returning.
        ins.GetComponentsInChildren<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>();
    }


}
