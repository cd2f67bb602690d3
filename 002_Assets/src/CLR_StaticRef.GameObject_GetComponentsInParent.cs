/*
 * Calls GameObject.GetComponentsInParent<T>() on one GameObject once for each of 296 component,
 * base-class and interface types, and throws every returned array away. The method returns nothing
 * and writes no fields, so a call has no lasting effect on the scene. Its result is that each
 * closed generic form, GetComponentsInParent<Camera>, GetComponentsInParent<IDragHandler> and so
 * on, is named explicitly in the compiled IL. A tool that scans that IL for generic instantiations
 * will therefore find each of these type arguments. The calls don't depend on each other, so their
 * order doesn't matter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using ILRuntime.Runtime;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Generated;
using ILRuntime.Reflection;
using UnityEngine;
using UnityEngine.UI;
using EZCameraShake;
using I2.Loc;
using UnityEngine.EventSystems;
using UnityEngine.Networking.Match;
internal partial class CLR_StaticRef
{
    /// <summary>
    /// Takes a GameObject named ins and requests its components for each listed type in turn. If
    /// ins is a null reference, the very first call throws a NullReferenceException and none of the
    /// other calls run. When the method does run, it makes 296 separate walks up the hierarchy and
    /// allocates 296 arrays, and it keeps none of them. To cover a new component type, add one line
    /// in the same form. Deleting a line removes that type's instantiation from the compiled code,
    /// even when a base-type search elsewhere would find the same objects.
    /// </summary>
    public static void Method_GameObject_GetComponentsInParent( UnityEngine.GameObject ins)
    {
        // Unity searches the object itself and then each ancestor up to the root. With no
        // argument, components on inactive objects are left out. For example, if ins is B in the
        // chain Root > A > B and all three are active, GetComponentsInParent<Transform>() returns
        // three Transforms. Behaviour is a base class, so this first search already matches any
        // Camera, Light or MonoBehaviour on that chain.
        ins.GetComponentsInParent<UnityEngine.Behaviour>();
        ins.GetComponentsInParent<UnityEngine.BillboardRenderer>();
        ins.GetComponentsInParent<UnityEngine.Camera>();
        ins.GetComponentsInParent<UnityEngine.FlareLayer>();
        ins.GetComponentsInParent<UnityEngine.OcclusionArea>();
        ins.GetComponentsInParent<UnityEngine.OcclusionPortal>();
        ins.GetComponentsInParent<UnityEngine.MeshFilter>();
        ins.GetComponentsInParent<UnityEngine.SkinnedMeshRenderer>();
        ins.GetComponentsInParent<UnityEngine.LensFlare>();
        // Renderer is the base of MeshRenderer, SkinnedMeshRenderer, SpriteRenderer and the others
        // listed here. A search by Renderer returns all of them, but
        // GetComponentsInParent<Renderer> is still a different instantiation from
        // GetComponentsInParent<MeshRenderer>, which is why both lines are needed.
        ins.GetComponentsInParent<UnityEngine.Renderer>();
        ins.GetComponentsInParent<UnityEngine.Projector>();
        ins.GetComponentsInParent<UnityEngine.Skybox>();
        ins.GetComponentsInParent<UnityEngine.TrailRenderer>();
        ins.GetComponentsInParent<UnityEngine.LineRenderer>();
        ins.GetComponentsInParent<UnityEngine.MeshRenderer>();
        ins.GetComponentsInParent<UnityEngine.GUIElement>();
        ins.GetComponentsInParent<UnityEngine.GUITexture>();
        ins.GetComponentsInParent<UnityEngine.GUILayer>();
        ins.GetComponentsInParent<UnityEngine.Light>();
        ins.GetComponentsInParent<UnityEngine.LightProbeGroup>();
        ins.GetComponentsInParent<UnityEngine.LightProbeProxyVolume>();
        ins.GetComponentsInParent<UnityEngine.LODGroup>();
        // MonoBehaviour matches every script component on the chain, including the project's own
        // types further down. Its instantiation is still separate from each of theirs.
        ins.GetComponentsInParent<UnityEngine.MonoBehaviour>();
        ins.GetComponentsInParent<UnityEngine.NetworkView>();
        // A UI object carries a RectTransform in place of a plain Transform. The Transform search
        // at the next group also returns RectTransforms, because RectTransform derives from
        // Transform.
        ins.GetComponentsInParent<UnityEngine.RectTransform>();
        ins.GetComponentsInParent<UnityEngine.ReflectionProbe>();
        ins.GetComponentsInParent<UnityEngine.SpriteRenderer>();
        ins.GetComponentsInParent<UnityEngine.Transform>();
        ins.GetComponentsInParent<UnityEngine.WindZone>();
        // The 3D physics group starts here. Joint and Collider appear next to their concrete
        // subclasses, so each base and each derived type gets its own instantiation.
        ins.GetComponentsInParent<UnityEngine.ParticleSystem>();
        ins.GetComponentsInParent<UnityEngine.ParticleSystemRenderer>();
        ins.GetComponentsInParent<UnityEngine.Rigidbody>();
        ins.GetComponentsInParent<UnityEngine.Joint>();
        ins.GetComponentsInParent<UnityEngine.HingeJoint>();
        ins.GetComponentsInParent<UnityEngine.SpringJoint>();
        ins.GetComponentsInParent<UnityEngine.FixedJoint>();
        ins.GetComponentsInParent<UnityEngine.CharacterJoint>();
        ins.GetComponentsInParent<UnityEngine.ConfigurableJoint>();
        ins.GetComponentsInParent<UnityEngine.ConstantForce>();
        ins.GetComponentsInParent<UnityEngine.Collider>();
        ins.GetComponentsInParent<UnityEngine.BoxCollider>();
        ins.GetComponentsInParent<UnityEngine.SphereCollider>();
        ins.GetComponentsInParent<UnityEngine.MeshCollider>();
        ins.GetComponentsInParent<UnityEngine.CapsuleCollider>();
        ins.GetComponentsInParent<UnityEngine.CharacterController>();
        // The 2D physics types follow. Joint2D, AnchoredJoint2D, Collider2D, Effector2D and
        // PhysicsUpdateBehaviour2D are intermediate bases, and they are listed alongside the
        // concrete 2D joints, colliders and effectors.
        ins.GetComponentsInParent<UnityEngine.CircleCollider2D>();
        ins.GetComponentsInParent<UnityEngine.BoxCollider2D>();
        ins.GetComponentsInParent<UnityEngine.Joint2D>();
        ins.GetComponentsInParent<UnityEngine.AreaEffector2D>();
        ins.GetComponentsInParent<UnityEngine.PlatformEffector2D>();
        ins.GetComponentsInParent<UnityEngine.Rigidbody2D>();
        ins.GetComponentsInParent<UnityEngine.Collider2D>();
        ins.GetComponentsInParent<UnityEngine.EdgeCollider2D>();
        ins.GetComponentsInParent<UnityEngine.CapsuleCollider2D>();
        ins.GetComponentsInParent<UnityEngine.PolygonCollider2D>();
        ins.GetComponentsInParent<UnityEngine.AnchoredJoint2D>();
        ins.GetComponentsInParent<UnityEngine.SpringJoint2D>();
        ins.GetComponentsInParent<UnityEngine.DistanceJoint2D>();
        ins.GetComponentsInParent<UnityEngine.FrictionJoint2D>();
        ins.GetComponentsInParent<UnityEngine.HingeJoint2D>();
        ins.GetComponentsInParent<UnityEngine.RelativeJoint2D>();
        ins.GetComponentsInParent<UnityEngine.SliderJoint2D>();
        ins.GetComponentsInParent<UnityEngine.TargetJoint2D>();
        ins.GetComponentsInParent<UnityEngine.FixedJoint2D>();
        ins.GetComponentsInParent<UnityEngine.WheelJoint2D>();
        ins.GetComponentsInParent<UnityEngine.PhysicsUpdateBehaviour2D>();
        ins.GetComponentsInParent<UnityEngine.ConstantForce2D>();
        ins.GetComponentsInParent<UnityEngine.Effector2D>();
        ins.GetComponentsInParent<UnityEngine.BuoyancyEffector2D>();
        ins.GetComponentsInParent<UnityEngine.PointEffector2D>();
        ins.GetComponentsInParent<UnityEngine.SurfaceEffector2D>();
        ins.GetComponentsInParent<UnityEngine.WheelCollider>();
        ins.GetComponentsInParent<UnityEngine.Cloth>();
        // These navigation types are reached through their full UnityEngine.AI namespace, which
        // has no using directive at the top of the file.
        ins.GetComponentsInParent<UnityEngine.AI.NavMeshAgent>();
        ins.GetComponentsInParent<UnityEngine.AI.NavMeshObstacle>();
        ins.GetComponentsInParent<UnityEngine.AI.OffMeshLink>();
        // The audio types run through the listener, source and reverb zone, then the filter
        // components. Each filter is a separate type with its own line.
        ins.GetComponentsInParent<UnityEngine.AudioListener>();
        ins.GetComponentsInParent<UnityEngine.AudioSource>();
        ins.GetComponentsInParent<UnityEngine.AudioReverbZone>();
        ins.GetComponentsInParent<UnityEngine.AudioLowPassFilter>();
        ins.GetComponentsInParent<UnityEngine.AudioHighPassFilter>();
        ins.GetComponentsInParent<UnityEngine.AudioDistortionFilter>();
        ins.GetComponentsInParent<UnityEngine.AudioEchoFilter>();
        ins.GetComponentsInParent<UnityEngine.AudioChorusFilter>();
        ins.GetComponentsInParent<UnityEngine.AudioReverbFilter>();
        // Animation and Animator are unrelated component types. A search by one never returns the
        // other, so each has its own line.
        ins.GetComponentsInParent<UnityEngine.Animation>();
        ins.GetComponentsInParent<UnityEngine.Animator>();
        ins.GetComponentsInParent<UnityEngine.Terrain>();
        ins.GetComponentsInParent<UnityEngine.Tree>();
        ins.GetComponentsInParent<UnityEngine.GUIText>();
        ins.GetComponentsInParent<UnityEngine.TextMesh>();
        // Canvas searches are the usual way to find the enclosing canvas of a UI element. On a
        // nested UI element this can return more than one Canvas, starting with the nearest one.
        ins.GetComponentsInParent<UnityEngine.Canvas>();
        ins.GetComponentsInParent<UnityEngine.CanvasGroup>();
        ins.GetComponentsInParent<UnityEngine.CanvasRenderer>();
        ins.GetComponentsInParent<UnityEngine.TerrainCollider>();
        // NetworkMatch is the only type from UnityEngine.Networking.Match used here. The using
        // directive for that namespace at the top of the file is not needed for this line, because
        // the name is fully qualified.
        ins.GetComponentsInParent<UnityEngine.Networking.Match.NetworkMatch>();
        // The event-system group lists the abstract bases UIBehaviour, BaseInputModule,
        // PointerInputModule and BaseRaycaster beside their concrete types, each as its own
        // instantiation.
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
        // The UnityEngine.UI components follow. Graphic, MaskableGraphic and Selectable are bases
        // of later entries such as Image, Text, Button and Slider, yet each one is requested on
        // its own line.
        ins.GetComponentsInParent<UnityEngine.UI.Button>();
        ins.GetComponentsInParent<UnityEngine.UI.Dropdown>();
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
        // HorizontalOrVerticalLayoutGroup and LayoutGroup are bases of the horizontal, vertical
        // and grid groups around them. They are kept as separate type arguments for the same
        // reason as the other base types.
        ins.GetComponentsInParent<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
        ins.GetComponentsInParent<UnityEngine.UI.LayoutElement>();
        ins.GetComponentsInParent<UnityEngine.UI.LayoutGroup>();
        ins.GetComponentsInParent<UnityEngine.UI.VerticalLayoutGroup>();
        // BaseMeshEffect is the base of Shadow and PositionAsUV1, and Outline in turn derives from
        // Shadow. That gives four instantiations covering three levels of one inheritance chain.
        ins.GetComponentsInParent<UnityEngine.UI.BaseMeshEffect>();
        ins.GetComponentsInParent<UnityEngine.UI.Outline>();
        ins.GetComponentsInParent<UnityEngine.UI.PositionAsUV1>();
        ins.GetComponentsInParent<UnityEngine.UI.Shadow>();
        // From here the type arguments are types defined in this program and in the libraries it
        // imports, rather than UnityEngine types. The call form is unchanged: each is passed
        // straight to GetComponentsInParent with no cast.
        ins.GetComponentsInParent<BuglyInit>();
        ins.GetComponentsInParent<EZCameraShake.CameraShaker>();
        // Two types named CoroutineManager appear, one in I2 and one in I2.Loc. They are distinct
        // types, so both fully qualified lines are needed, and an unqualified name would refer to
        // neither unambiguously here.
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
        // The project's own component types are unqualified, so each name has to resolve through
        // the global namespace or the using directives at the top of the file. Renaming or moving
        // one of them breaks this line at compile time.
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
        // Adaptor is a nested type reached through MonoBehaviourAdapter. As a type argument it is
        // treated like any other component type, and the search returns whatever Adaptor
        // components sit on the chain.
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
        // EmptyButton is written with the UnityEngine.UI prefix, so it has to be declared in that
        // namespace for this line to compile, unlike the unqualified project types around it.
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
        // Interface type arguments begin here. For an interface, the search returns every
        // component on the chain that implements it. For example, if A has a Button and B has an
        // Image, a search for IPointerClickHandler from B finds the Button. The element type of
        // each result array is the interface itself.
        ins.GetComponentsInParent<System.Collections.IEnumerable>();
        ins.GetComponentsInParent<UnityEngine.ICanvasRaycastFilter>();
        ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerEnterHandler>();
        // IEventSystemHandler is the common base interface of the pointer, drag, select, submit
        // and cancel handler interfaces listed around it. Searching by it matches any component
        // that implements one of them.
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
        // ISerializationCallbackReceiver is a general UnityEngine interface that is listed among
        // the UI interfaces. It is matched the same way, by whichever components on the chain
        // implement it.
        ins.GetComponentsInParent<UnityEngine.ISerializationCallbackReceiver>();
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutElement>();
        ins.GetComponentsInParent<UnityEngine.UI.IClippable>();
        ins.GetComponentsInParent<UnityEngine.UI.IMaskable>();
        ins.GetComponentsInParent<UnityEngine.UI.IMaterialModifier>();
        ins.GetComponentsInParent<UnityEngine.UI.IClipper>();
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutGroup>();
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutController>();
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutSelfController>();
        ins.GetComponentsInParent<UnityEngine.UI.ILayoutIgnorer>();
        ins.GetComponentsInParent<UnityEngine.UI.IMeshModifier>();
        // ILocalizationParamsManager is the only interface taken from I2.Loc. It sits between the
        // UI interfaces and the final System and project entries.
        ins.GetComponentsInParent<I2.Loc.ILocalizationParamsManager>();
        // IComparable comes from System rather than UnityEngine. Like the IEnumerable search
        // above, it returns only the components on the chain whose types implement it, and an
        // empty array if none do.
        ins.GetComponentsInParent<System.IComparable>();
        ins.GetComponentsInParent<_PlanetEffect>();
        // CrossBindingAdaptorType is the last type argument, and it comes from the ILRuntime
        // environment namespace. Any type added to the list can be placed anywhere, because none
        // of the calls use the results of another.
        ins.GetComponentsInParent<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>();
    }
}
