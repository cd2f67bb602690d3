/*
 * Calls Component.GetComponentInChildren<T>() on one component once for each type in a long fixed
 * list, and throws every result away. The calls run one after another in source order with no
 * branching, so each closed generic form of the method appears as a call in the compiled program
 * whether or not anything in the hierarchy matches. The list starts with engine components, then
 * event-system and UI types, then types from other namespaces and the global namespace, and ends
 * with interfaces and two more types. The method reads and writes no fields and returns nothing,
 * so no state passes between these calls or to other code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.Reflection;
using ILRuntime.CLR.Utils;

partial class CLR_StaticRef
{
    /// <summary>
    /// ins must not be a null reference. The first line is an instance call on it, so a null would
    /// throw NullReferenceException before any later line runs. Each lookup yields either a
    /// matching component or null, and every result is dropped. So the method keeps nothing between
    /// runs, and calling it twice repeats the same searches. To add a type, add one more line of
    /// the same form. Removing a line drops that closed generic form from this method.
    /// </summary>
    public static void Method_Component_GetComponentInChildren(UnityEngine.Component ins)
    {
        // No call depends on another's result, so the order of these lines has no effect on what
        // each one finds. Behaviour is a base class, so this lookup matches any component derived
        // from it, such as Camera, Light or any MonoBehaviour listed further down.
        ins.GetComponentInChildren<UnityEngine.Behaviour>();
        ins.GetComponentInChildren<UnityEngine.BillboardRenderer>();
        ins.GetComponentInChildren<UnityEngine.Camera>();
        ins.GetComponentInChildren<UnityEngine.FlareLayer>();
        ins.GetComponentInChildren<UnityEngine.OcclusionArea>();
        ins.GetComponentInChildren<UnityEngine.OcclusionPortal>();
        ins.GetComponentInChildren<UnityEngine.MeshFilter>();
        ins.GetComponentInChildren<UnityEngine.SkinnedMeshRenderer>();
        ins.GetComponentInChildren<UnityEngine.LensFlare>();
        // Renderer is the base of the billboard, skinned mesh, trail, line, mesh, sprite and
        // particle system renderers listed around it. On a hierarchy whose only renderer is a
        // single MeshRenderer, both this call and the MeshRenderer call find that same component.
        ins.GetComponentInChildren<UnityEngine.Renderer>();
        ins.GetComponentInChildren<UnityEngine.Projector>();
        ins.GetComponentInChildren<UnityEngine.Skybox>();
        ins.GetComponentInChildren<UnityEngine.TrailRenderer>();
        ins.GetComponentInChildren<UnityEngine.LineRenderer>();
        ins.GetComponentInChildren<UnityEngine.MeshRenderer>();
        ins.GetComponentInChildren<UnityEngine.GUIElement>();
        ins.GetComponentInChildren<UnityEngine.GUITexture>();
        ins.GetComponentInChildren<UnityEngine.GUILayer>();
        ins.GetComponentInChildren<UnityEngine.Light>();
        ins.GetComponentInChildren<UnityEngine.LightProbeGroup>();
        ins.GetComponentInChildren<UnityEngine.LightProbeProxyVolume>();
        ins.GetComponentInChildren<UnityEngine.LODGroup>();
        // Asking for MonoBehaviour matches any script component. A child that holds only one
        // project script is returned here, and it is also returned by the call further down that
        // names the script's own class.
        ins.GetComponentInChildren<UnityEngine.MonoBehaviour>();
        ins.GetComponentInChildren<UnityEngine.NetworkView>();
        // RectTransform derives from Transform, so a UI object's RectTransform is also a valid
        // result for the Transform call just below.
        ins.GetComponentInChildren<UnityEngine.RectTransform>();
        ins.GetComponentInChildren<UnityEngine.ReflectionProbe>();
        ins.GetComponentInChildren<UnityEngine.SpriteRenderer>();
        // Every GameObject carries a Transform, and the search begins at the object itself. On an
        // active object this lookup therefore returns the object's own Transform rather than one
        // from a child.
        ins.GetComponentInChildren<UnityEngine.Transform>();
        ins.GetComponentInChildren<UnityEngine.WindZone>();
        ins.GetComponentInChildren<UnityEngine.ParticleSystem>();
        ins.GetComponentInChildren<UnityEngine.ParticleSystemRenderer>();
        ins.GetComponentInChildren<UnityEngine.Rigidbody>();
        ins.GetComponentInChildren<UnityEngine.Joint>();
        ins.GetComponentInChildren<UnityEngine.HingeJoint>();
        ins.GetComponentInChildren<UnityEngine.SpringJoint>();
        ins.GetComponentInChildren<UnityEngine.FixedJoint>();
        ins.GetComponentInChildren<UnityEngine.CharacterJoint>();
        ins.GetComponentInChildren<UnityEngine.ConfigurableJoint>();
        ins.GetComponentInChildren<UnityEngine.ConstantForce>();
        // Collider is the base of the 3D colliders that follow, including CharacterController,
        // WheelCollider and TerrainCollider. It is unrelated to Collider2D: a BoxCollider2D is
        // found by the Collider2D call below but never by this one.
        ins.GetComponentInChildren<UnityEngine.Collider>();
        ins.GetComponentInChildren<UnityEngine.BoxCollider>();
        ins.GetComponentInChildren<UnityEngine.SphereCollider>();
        ins.GetComponentInChildren<UnityEngine.MeshCollider>();
        ins.GetComponentInChildren<UnityEngine.CapsuleCollider>();
        ins.GetComponentInChildren<UnityEngine.CharacterController>();
        ins.GetComponentInChildren<UnityEngine.CircleCollider2D>();
        ins.GetComponentInChildren<UnityEngine.BoxCollider2D>();
        // The 2D joints share bases. AnchoredJoint2D and Joint2D are asked for here alongside
        // their concrete subclasses, so one joint component can satisfy two or three of these
        // calls.
        ins.GetComponentInChildren<UnityEngine.Joint2D>();
        ins.GetComponentInChildren<UnityEngine.AreaEffector2D>();
        ins.GetComponentInChildren<UnityEngine.PlatformEffector2D>();
        ins.GetComponentInChildren<UnityEngine.Rigidbody2D>();
        ins.GetComponentInChildren<UnityEngine.Collider2D>();
        ins.GetComponentInChildren<UnityEngine.EdgeCollider2D>();
        ins.GetComponentInChildren<UnityEngine.CapsuleCollider2D>();
        ins.GetComponentInChildren<UnityEngine.PolygonCollider2D>();
        ins.GetComponentInChildren<UnityEngine.AnchoredJoint2D>();
        ins.GetComponentInChildren<UnityEngine.SpringJoint2D>();
        ins.GetComponentInChildren<UnityEngine.DistanceJoint2D>();
        ins.GetComponentInChildren<UnityEngine.FrictionJoint2D>();
        ins.GetComponentInChildren<UnityEngine.HingeJoint2D>();
        ins.GetComponentInChildren<UnityEngine.RelativeJoint2D>();
        ins.GetComponentInChildren<UnityEngine.SliderJoint2D>();
        ins.GetComponentInChildren<UnityEngine.TargetJoint2D>();
        ins.GetComponentInChildren<UnityEngine.FixedJoint2D>();
        ins.GetComponentInChildren<UnityEngine.WheelJoint2D>();
        ins.GetComponentInChildren<UnityEngine.PhysicsUpdateBehaviour2D>();
        ins.GetComponentInChildren<UnityEngine.ConstantForce2D>();
        // Effector2D is the base of the area, platform, buoyancy, point and surface effectors. An
        // object with only a PointEffector2D is therefore found both here and by the
        // PointEffector2D call.
        ins.GetComponentInChildren<UnityEngine.Effector2D>();
        ins.GetComponentInChildren<UnityEngine.BuoyancyEffector2D>();
        ins.GetComponentInChildren<UnityEngine.PointEffector2D>();
        ins.GetComponentInChildren<UnityEngine.SurfaceEffector2D>();
        ins.GetComponentInChildren<UnityEngine.WheelCollider>();
        ins.GetComponentInChildren<UnityEngine.Cloth>();
        ins.GetComponentInChildren<UnityEngine.AI.NavMeshAgent>();
        ins.GetComponentInChildren<UnityEngine.AI.NavMeshObstacle>();
        ins.GetComponentInChildren<UnityEngine.AI.OffMeshLink>();
        ins.GetComponentInChildren<UnityEngine.AudioListener>();
        ins.GetComponentInChildren<UnityEngine.AudioSource>();
        ins.GetComponentInChildren<UnityEngine.AudioReverbZone>();
        ins.GetComponentInChildren<UnityEngine.AudioLowPassFilter>();
        ins.GetComponentInChildren<UnityEngine.AudioHighPassFilter>();
        ins.GetComponentInChildren<UnityEngine.AudioDistortionFilter>();
        ins.GetComponentInChildren<UnityEngine.AudioEchoFilter>();
        ins.GetComponentInChildren<UnityEngine.AudioChorusFilter>();
        ins.GetComponentInChildren<UnityEngine.AudioReverbFilter>();
        ins.GetComponentInChildren<UnityEngine.Animation>();
        ins.GetComponentInChildren<UnityEngine.Animator>();
        ins.GetComponentInChildren<UnityEngine.Terrain>();
        ins.GetComponentInChildren<UnityEngine.Tree>();
        ins.GetComponentInChildren<UnityEngine.GUIText>();
        ins.GetComponentInChildren<UnityEngine.TextMesh>();
        ins.GetComponentInChildren<UnityEngine.Canvas>();
        ins.GetComponentInChildren<UnityEngine.CanvasGroup>();
        ins.GetComponentInChildren<UnityEngine.CanvasRenderer>();
        ins.GetComponentInChildren<UnityEngine.TerrainCollider>();
        ins.GetComponentInChildren<UnityEngine.Networking.Match.NetworkMatch>();
        // The event-system types also form chains. StandaloneInputModule derives from
        // PointerInputModule, which derives from BaseInputModule. Physics2DRaycaster derives from
        // PhysicsRaycaster, and both derive from BaseRaycaster. A single input module or raycaster
        // can thus be returned by several of these lines.
        ins.GetComponentInChildren<UnityEngine.EventSystems.EventSystem>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.EventTrigger>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.UIBehaviour>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.BaseInput>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.BaseInputModule>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.PointerInputModule>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.StandaloneInputModule>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.BaseRaycaster>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.Physics2DRaycaster>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.PhysicsRaycaster>();
        // Several UI types in this block are bases of others in it. Selectable sits under Button,
        // Dropdown, InputField, Scrollbar, Slider and Toggle. MaskableGraphic and Graphic sit
        // under Image, RawImage and Text. LayoutGroup and HorizontalOrVerticalLayoutGroup sit
        // under the grid, horizontal and vertical groups. BaseMeshEffect sits under Shadow,
        // Outline and PositionAsUV1. One UI component can therefore be the result of more than one
        // call here.
        ins.GetComponentInChildren<UnityEngine.UI.Button>();
        ins.GetComponentInChildren<UnityEngine.UI.Dropdown>();
        ins.GetComponentInChildren<UnityEngine.UI.Graphic>();
        ins.GetComponentInChildren<UnityEngine.UI.GraphicRaycaster>();
        ins.GetComponentInChildren<UnityEngine.UI.Image>();
        ins.GetComponentInChildren<UnityEngine.UI.InputField>();
        ins.GetComponentInChildren<UnityEngine.UI.Mask>();
        ins.GetComponentInChildren<UnityEngine.UI.MaskableGraphic>();
        ins.GetComponentInChildren<UnityEngine.UI.RawImage>();
        ins.GetComponentInChildren<UnityEngine.UI.RectMask2D>();
        ins.GetComponentInChildren<UnityEngine.UI.Scrollbar>();
        ins.GetComponentInChildren<UnityEngine.UI.ScrollRect>();
        ins.GetComponentInChildren<UnityEngine.UI.Selectable>();
        ins.GetComponentInChildren<UnityEngine.UI.Slider>();
        ins.GetComponentInChildren<UnityEngine.UI.Text>();
        ins.GetComponentInChildren<UnityEngine.UI.Toggle>();
        ins.GetComponentInChildren<UnityEngine.UI.ToggleGroup>();
        ins.GetComponentInChildren<UnityEngine.UI.AspectRatioFitter>();
        ins.GetComponentInChildren<UnityEngine.UI.CanvasScaler>();
        ins.GetComponentInChildren<UnityEngine.UI.ContentSizeFitter>();
        ins.GetComponentInChildren<UnityEngine.UI.GridLayoutGroup>();
        ins.GetComponentInChildren<UnityEngine.UI.HorizontalLayoutGroup>();
        ins.GetComponentInChildren<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
        ins.GetComponentInChildren<UnityEngine.UI.LayoutElement>();
        ins.GetComponentInChildren<UnityEngine.UI.LayoutGroup>();
        ins.GetComponentInChildren<UnityEngine.UI.VerticalLayoutGroup>();
        ins.GetComponentInChildren<UnityEngine.UI.BaseMeshEffect>();
        // Outline derives from Shadow, so an object carrying an Outline is also found by the
        // Shadow call two lines below.
        ins.GetComponentInChildren<UnityEngine.UI.Outline>();
        ins.GetComponentInChildren<UnityEngine.UI.PositionAsUV1>();
        ins.GetComponentInChildren<UnityEngine.UI.Shadow>();
        // From here the type arguments are not engine or UI types. They come from other namespaces
        // and from the global namespace. Each must still resolve at compile time, so renaming or
        // deleting any of these types stops this file from compiling until its line is changed to
        // match.
        ins.GetComponentInChildren<BuglyInit>();
        ins.GetComponentInChildren<EZCameraShake.CameraShaker>();
        ins.GetComponentInChildren<I2.CoroutineManager>();
        ins.GetComponentInChildren<I2.Loc.CoroutineManager>();
        ins.GetComponentInChildren<I2.Loc.LanguageSource>();
        ins.GetComponentInChildren<I2.Loc.Localize>();
        ins.GetComponentInChildren<I2.Loc.LocalizeDropdown>();
        ins.GetComponentInChildren<I2.Loc.AutoChangeCultureInfo>();
        ins.GetComponentInChildren<I2.Loc.LocalizationParamsManager>();
        ins.GetComponentInChildren<I2.Loc.RegisterGlobalParameters>();
        ins.GetComponentInChildren<I2.Loc.ResourceManager>();
        ins.GetComponentInChildren<I2.Loc.SetLanguage>();
        ins.GetComponentInChildren<AudioManager>();
        ins.GetComponentInChildren<SoundTrigger>();
        ins.GetComponentInChildren<WeaponController>();
        ins.GetComponentInChildren<_BattleEffectSystem>();
        ins.GetComponentInChildren<_BattlePreload>();
        ins.GetComponentInChildren<_BattleShipUi>();
        ins.GetComponentInChildren<BlurBg>();
        ins.GetComponentInChildren<BlurEffect>();
        ins.GetComponentInChildren<ObjectGroup>();
        ins.GetComponentInChildren<_AssetsManager>();
        ins.GetComponentInChildren<__Game__>();
        ins.GetComponentInChildren<_ChangePlayerImg>();
        ins.GetComponentInChildren<_Login>();
        ins.GetComponentInChildren<_LoginBg>();
        ins.GetComponentInChildren<_LoginLogo>();
        ins.GetComponentInChildren<_Notice>();
        ins.GetComponentInChildren<_OpDirector>();
        ins.GetComponentInChildren<_ServerListItem>();
        ins.GetComponentInChildren<_ServerNotice>();
        ins.GetComponentInChildren<_StartAnimation>();
        ins.GetComponentInChildren<_SwitchServerList>();
        ins.GetComponentInChildren<AlwaysLookAtNextPosition>();
        ins.GetComponentInChildren<CameraShakerController>();
        ins.GetComponentInChildren<Delay>();
        ins.GetComponentInChildren<DelayDestroy>();
        ins.GetComponentInChildren<EffectOrderUtil>();
        ins.GetComponentInChildren<EffectTextGradient>();
        ins.GetComponentInChildren<ModelAlpha>();
        ins.GetComponentInChildren<MovingTracker>();
        ins.GetComponentInChildren<Orbit2D>();
        ins.GetComponentInChildren<PrefabLightmapData>();
        ins.GetComponentInChildren<ShipDie>();
        ins.GetComponentInChildren<StarFlickering_world>();
        ins.GetComponentInChildren<TouchRotateModel>();
        ins.GetComponentInChildren<UIDepth>();
        ins.GetComponentInChildren<_AnimationRandomDelay>();
        ins.GetComponentInChildren<_AnimatorContinueOnEnable>();
        ins.GetComponentInChildren<_BillBoard>();
        ins.GetComponentInChildren<_BillBoard_UpdatePerFrame>();
        ins.GetComponentInChildren<_CameraMove>();
        ins.GetComponentInChildren<_CameraMove_Galaxy>();
        ins.GetComponentInChildren<_ItemVisibleSetting>();
        ins.GetComponentInChildren<_WorldTouchPanel>();
        ins.GetComponentInChildren<TimeManager>();
        ins.GetComponentInChildren<TouchDrag>();
        ins.GetComponentInChildren<UpdateManager>();
        ins.GetComponentInChildren<_CityTouchMove>();
        ins.GetComponentInChildren<_Downloader>();
        ins.GetComponentInChildren<_ModelClickable>();
        ins.GetComponentInChildren<_SubTitle>();
        ins.GetComponentInChildren<CameraToSpaceScroll>();
        ins.GetComponentInChildren<_LightPotRunner>();
        ins.GetComponentInChildren<_PirateAnim>();
        ins.GetComponentInChildren<_TextCountNum>();
        ins.GetComponentInChildren<_TextCountNumber>();
        ins.GetComponentInChildren<_TextCountTime>();
        ins.GetComponentInChildren<SetGridVisible>();
        ins.GetComponentInChildren<ImageShine>();
        ins.GetComponentInChildren<_SBG_broadcast>();
        ins.GetComponentInChildren<_SBG_fleetShip>();
        ins.GetComponentInChildren<_SBG_joinPanel>();
        ins.GetComponentInChildren<_SBG_planetPanel>();
        ins.GetComponentInChildren<_SpaceBattleGuide>();
        ins.GetComponentInChildren<_AreaBoard>();
        ins.GetComponentInChildren<_BaseWarpEffectControl>();
        ins.GetComponentInChildren<_FleetLine>();
        ins.GetComponentInChildren<_GalaxyRotate>();
        ins.GetComponentInChildren<_Galaxy_NameTag>();
        ins.GetComponentInChildren<_SpaceScroll>();
        ins.GetComponentInChildren<_WorldMeteor>();
        ins.GetComponentInChildren<HelloWorld>();
        ins.GetComponentInChildren<Invocation>();
        ins.GetComponentInChildren<DelegateDemo>();
        ins.GetComponentInChildren<Inheritance>();
        ins.GetComponentInChildren<CLRRedirectionDemo>();
        ins.GetComponentInChildren<CoroutineDemo>();
        // Adaptor is a nested type, so it is named through its enclosing class
        // MonoBehaviourAdapter rather than on its own.
        ins.GetComponentInChildren<MonoBehaviourAdapter.Adaptor>();
        ins.GetComponentInChildren<MonoBehaviourDemo>();
        ins.GetComponentInChildren<ReflectionDemo>();
        ins.GetComponentInChildren<LitJsonDemo>();
        ins.GetComponentInChildren<ValueTypeBindingDemo>();
        ins.GetComponentInChildren<CameraManager>();
        ins.GetComponentInChildren<_Scheduler>();
        ins.GetComponentInChildren<FeatureSwitch>();
        ins.GetComponentInChildren<_LoadingProfiler>();
        ins.GetComponentInChildren<QuickLocalize>();
        ins.GetComponentInChildren<_JDHttp>();
        ins.GetComponentInChildren<_JDSocketManager>();
        ins.GetComponentInChildren<_NetworkLoading>();
        ins.GetComponentInChildren<_TouchBlockLayer>();
        ins.GetComponentInChildren<LocalAccount>();
        ins.GetComponentInChildren<SDKInterface>();
        ins.GetComponentInChildren<CameraAdapt>();
        ins.GetComponentInChildren<ContinuousSlider>();
        ins.GetComponentInChildren<UnityEngine.UI.EmptyButton>();
        ins.GetComponentInChildren<InputFieldLimit>();
        ins.GetComponentInChildren<JDCanvasScaler>();
        ins.GetComponentInChildren<Text4Coord>();
        ins.GetComponentInChildren<TextUnderLine>();
        ins.GetComponentInChildren<UIPolygon>();
        ins.GetComponentInChildren<CameraRotateRound>();
        ins.GetComponentInChildren<_AlertError>();
        ins.GetComponentInChildren<_AlertLoading>();
        ins.GetComponentInChildren<_AlertOk>();
        ins.GetComponentInChildren<_AlertYesNo>();
        ins.GetComponentInChildren<_AlertYesNoWithPrompt>();
        ins.GetComponentInChildren<_FpsCounter>();
        ins.GetComponentInChildren<_Hint>();
        ins.GetComponentInChildren<_HintOld>();
        ins.GetComponentInChildren<_ListItem>();
        ins.GetComponentInChildren<_ListView>();
        ins.GetComponentInChildren<TestTemplate>();
        // From here most type arguments are interfaces. They compile because the method's type
        // parameter is not constrained to Component. Such a lookup returns any component whose
        // class implements the interface. System.Collections.IEnumerable is a general .NET
        // interface, not a Unity one, so only components that happen to implement it can match.
        ins.GetComponentInChildren<System.Collections.IEnumerable>();
        ins.GetComponentInChildren<UnityEngine.ICanvasRaycastFilter>();
        // A Button implements the pointer-enter, exit, down, up and click handlers through its
        // Selectable base. A child holding one Button is therefore returned by each of those calls
        // as well as by the Button call above.
        ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerEnterHandler>();
        // IEventSystemHandler is extended by every pointer, drag, drop, scroll, selection, move,
        // submit and cancel handler interface around it. Any component found by one of those calls
        // is also found by this one.
        ins.GetComponentInChildren<UnityEngine.EventSystems.IEventSystemHandler>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerExitHandler>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerDownHandler>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerUpHandler>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerClickHandler>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.IInitializePotentialDragHandler>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.IBeginDragHandler>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.IDragHandler>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.IEndDragHandler>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.IDropHandler>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.IScrollHandler>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.IUpdateSelectedHandler>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.ISelectHandler>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.IDeselectHandler>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.IMoveHandler>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.ISubmitHandler>();
        ins.GetComponentInChildren<UnityEngine.EventSystems.ICancelHandler>();
        // ICanvasElement and the layout, clipping, masking and mesh interfaces that follow are
        // implemented by UI classes named earlier. For example, Image and Text both reach
        // IMaskable and IClippable through MaskableGraphic, so those UI objects are found again
        // here.
        ins.GetComponentInChildren<UnityEngine.UI.ICanvasElement>();
        // ISerializationCallbackReceiver lives in the UnityEngine root namespace rather than
        // UnityEngine.UI. It matches any component, engine or project, that implements
        // serialization callbacks.
        ins.GetComponentInChildren<UnityEngine.ISerializationCallbackReceiver>();
        ins.GetComponentInChildren<UnityEngine.UI.ILayoutElement>();
        ins.GetComponentInChildren<UnityEngine.UI.IClippable>();
        ins.GetComponentInChildren<UnityEngine.UI.IMaskable>();
        ins.GetComponentInChildren<UnityEngine.UI.IMaterialModifier>();
        ins.GetComponentInChildren<UnityEngine.UI.IClipper>();
        ins.GetComponentInChildren<UnityEngine.UI.ILayoutGroup>();
        // ILayoutGroup and ILayoutSelfController both extend ILayoutController. A layout group or
        // content size fitter found by one of those two calls is therefore also a result of this
        // one.
        ins.GetComponentInChildren<UnityEngine.UI.ILayoutController>();
        ins.GetComponentInChildren<UnityEngine.UI.ILayoutSelfController>();
        ins.GetComponentInChildren<UnityEngine.UI.ILayoutIgnorer>();
        ins.GetComponentInChildren<UnityEngine.UI.IMeshModifier>();
        ins.GetComponentInChildren<I2.Loc.ILocalizationParamsManager>();
        // System.IComparable is another general .NET interface. It matches only components whose
        // class implements it, and for a hierarchy with none this call returns null like any other
        // miss.
        ins.GetComponentInChildren<System.IComparable>();
        // _PlanetEffect is named by itself like the project types above. Its place after the
        // interfaces changes nothing, since each call is independent and its result is discarded.
        ins.GetComponentInChildren<_PlanetEffect>();
        // This final call names a type from the imported ILRuntime environment namespace using its
        // full name. Once it returns, the method ends having kept none of the components it looked
        // up.
        ins.GetComponentInChildren<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>();
    }
}
