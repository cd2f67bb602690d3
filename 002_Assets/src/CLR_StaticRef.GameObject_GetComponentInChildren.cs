/*
 * Calls GetComponentInChildren<T> on one GameObject once for each of 296 component, script and
 * interface types, from Unity's engine and UI types to the program's own scripts and a few system
 * and ILRuntime types. Every call is written with a concrete type argument, so the compiled method
 * references each of those closed generic instantiations. Every returned component is discarded,
 * so the method's only effect is the lookups themselves. The calls do not depend on each other:
 * none reads a result or shared state, so their order has no effect.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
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
    /// Takes the GameObject to search and returns nothing. The results are thrown away, so a call
    /// yields no value to the caller. ins must not be null: calling an instance method on a null
    /// reference throws NullReferenceException at the first line, and none of the later lookups
    /// run. Adding a type means adding one more line of the same shape, with the type fully
    /// qualified.
    /// </summary>
    public static void Method_GameObject_GetComponentInChildren(UnityEngine.GameObject ins)
    {
        // Each lookup checks ins itself and then its descendants, and returns the first component
        // of the requested type or null when none matches. With the default includeInactive of
        // false, inactive children are passed over. When nothing matches, the whole hierarchy is
        // walked. A tree of 50 objects with no matching type therefore costs up to 50 checks for
        // that single line, repeated for every line below.
        ins.GetComponentInChildren<UnityEngine.Behaviour>();
        ins.GetComponentInChildren<UnityEngine.BillboardRenderer>();
        ins.GetComponentInChildren<UnityEngine.Camera>();
        ins.GetComponentInChildren<UnityEngine.FlareLayer>();
        ins.GetComponentInChildren<UnityEngine.OcclusionArea>();
        ins.GetComponentInChildren<UnityEngine.OcclusionPortal>();
        ins.GetComponentInChildren<UnityEngine.MeshFilter>();
        ins.GetComponentInChildren<UnityEngine.SkinnedMeshRenderer>();
        ins.GetComponentInChildren<UnityEngine.LensFlare>();
        // A base type matches every subclass, so this Renderer lookup and the MeshRenderer,
        // SkinnedMeshRenderer or SpriteRenderer lookups can return the same object. For example, a
        // child holding only a MeshRenderer answers both <Renderer> and <MeshRenderer> with that
        // one component.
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
        // MonoBehaviour matches any script component derived from it, so on most hierarchies this
        // line finds something even when none of the more specific script lookups further down
        // does.
        ins.GetComponentInChildren<UnityEngine.MonoBehaviour>();
        ins.GetComponentInChildren<UnityEngine.NetworkView>();
        ins.GetComponentInChildren<UnityEngine.RectTransform>();
        ins.GetComponentInChildren<UnityEngine.ReflectionProbe>();
        ins.GetComponentInChildren<UnityEngine.SpriteRenderer>();
        // Every GameObject has a Transform, so for an active ins this returns ins's own Transform.
        // On a UI object that Transform is a RectTransform, which derives from Transform, so the
        // RectTransform and Transform lookups return the same component.
        ins.GetComponentInChildren<UnityEngine.Transform>();
        ins.GetComponentInChildren<UnityEngine.WindZone>();
        ins.GetComponentInChildren<UnityEngine.ParticleSystem>();
        ins.GetComponentInChildren<UnityEngine.ParticleSystemRenderer>();
        ins.GetComponentInChildren<UnityEngine.Rigidbody>();
        // Joint is the base of the HingeJoint, SpringJoint, FixedJoint, CharacterJoint and
        // ConfigurableJoint lookups that follow. A child holding only a HingeJoint answers both
        // <Joint> and <HingeJoint>.
        ins.GetComponentInChildren<UnityEngine.Joint>();
        ins.GetComponentInChildren<UnityEngine.HingeJoint>();
        ins.GetComponentInChildren<UnityEngine.SpringJoint>();
        ins.GetComponentInChildren<UnityEngine.FixedJoint>();
        ins.GetComponentInChildren<UnityEngine.CharacterJoint>();
        ins.GetComponentInChildren<UnityEngine.ConfigurableJoint>();
        ins.GetComponentInChildren<UnityEngine.ConstantForce>();
        // Collider is matched by the BoxCollider, SphereCollider, MeshCollider and CapsuleCollider
        // lookups that follow, because each derives from it.
        ins.GetComponentInChildren<UnityEngine.Collider>();
        ins.GetComponentInChildren<UnityEngine.BoxCollider>();
        ins.GetComponentInChildren<UnityEngine.SphereCollider>();
        ins.GetComponentInChildren<UnityEngine.MeshCollider>();
        ins.GetComponentInChildren<UnityEngine.CapsuleCollider>();
        ins.GetComponentInChildren<UnityEngine.CharacterController>();
        // The 2D physics types form a separate hierarchy from the 3D ones. A BoxCollider2D answers
        // <Collider2D> and <BoxCollider2D> but never <Collider>, and a BoxCollider never answers
        // <Collider2D>.
        ins.GetComponentInChildren<UnityEngine.CircleCollider2D>();
        ins.GetComponentInChildren<UnityEngine.BoxCollider2D>();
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
        // Abstract bases such as PhysicsUpdateBehaviour2D, Effector2D and Joint2D are valid type
        // arguments because the lookup only tests whether a component is an instance of T. They
        // return whichever concrete subclass is found first, such as a PointEffector2D for
        // <Effector2D>.
        ins.GetComponentInChildren<UnityEngine.PhysicsUpdateBehaviour2D>();
        ins.GetComponentInChildren<UnityEngine.ConstantForce2D>();
        ins.GetComponentInChildren<UnityEngine.Effector2D>();
        ins.GetComponentInChildren<UnityEngine.BuoyancyEffector2D>();
        ins.GetComponentInChildren<UnityEngine.PointEffector2D>();
        ins.GetComponentInChildren<UnityEngine.SurfaceEffector2D>();
        ins.GetComponentInChildren<UnityEngine.WheelCollider>();
        ins.GetComponentInChildren<UnityEngine.Cloth>();
        // Types in nested Unity namespaces are written in full because the file has no using
        // directive for UnityEngine or its sub-namespaces. Every type argument in this method
        // needs its complete name.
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
        // The Canvas, CanvasGroup and CanvasRenderer lookups are independent: finding one says
        // nothing about the others, and each line searches the hierarchy again from ins.
        ins.GetComponentInChildren<UnityEngine.Canvas>();
        ins.GetComponentInChildren<UnityEngine.CanvasGroup>();
        ins.GetComponentInChildren<UnityEngine.CanvasRenderer>();
        ins.GetComponentInChildren<UnityEngine.TerrainCollider>();
        ins.GetComponentInChildren<UnityEngine.Networking.Match.NetworkMatch>();
        // The event system types follow the same base-first matching. For example, a
        // StandaloneInputModule answers <PointerInputModule>, <BaseInputModule> and <UIBehaviour>
        // as well as its own type.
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
        // The UI component lookups include several layers of the same hierarchy. An Image answers
        // <Image>, <MaskableGraphic>, <Graphic> and <UIBehaviour>, so one child can satisfy many
        // of these lines at once.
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
        ins.GetComponentInChildren<UnityEngine.UI.Outline>();
        ins.GetComponentInChildren<UnityEngine.UI.PositionAsUV1>();
        ins.GetComponentInChildren<UnityEngine.UI.Shadow>();
        // The global:: prefix starts name lookup at the root namespace. A type nested inside
        // CLR_StaticRef, or a same-named type reachable through the ILRuntime using directives
        // above, therefore cannot be picked instead of the intended top-level type. New lines for
        // top-level types should keep this form.
        ins.GetComponentInChildren<global::BuglyInit>();
        ins.GetComponentInChildren<global::EZCameraShake.CameraShaker>();
        ins.GetComponentInChildren<global::I2.CoroutineManager>();
        ins.GetComponentInChildren<global::I2.Loc.CoroutineManager>();
        ins.GetComponentInChildren<global::I2.Loc.LanguageSource>();
        ins.GetComponentInChildren<global::I2.Loc.Localize>();
        ins.GetComponentInChildren<global::I2.Loc.LocalizeDropdown>();
        ins.GetComponentInChildren<global::I2.Loc.AutoChangeCultureInfo>();
        ins.GetComponentInChildren<global::I2.Loc.LocalizationParamsManager>();
        ins.GetComponentInChildren<global::I2.Loc.RegisterGlobalParameters>();
        ins.GetComponentInChildren<global::I2.Loc.ResourceManager>();
        ins.GetComponentInChildren<global::I2.Loc.SetLanguage>();
        // The lookups from here on use the program's own component types. Each one behaves exactly
        // like the engine lookups above: first match on ins or an active descendant, otherwise
        // null.
        ins.GetComponentInChildren<global::AudioManager>();
        ins.GetComponentInChildren<global::SoundTrigger>();
        ins.GetComponentInChildren<global::WeaponController>();
        ins.GetComponentInChildren<global::_BattleEffectSystem>();
        ins.GetComponentInChildren<global::_BattlePreload>();
        ins.GetComponentInChildren<global::_BattleShipUi>();
        ins.GetComponentInChildren<global::BlurBg>();
        ins.GetComponentInChildren<global::BlurEffect>();
        ins.GetComponentInChildren<global::ObjectGroup>();
        ins.GetComponentInChildren<global::_AssetsManager>();
        ins.GetComponentInChildren<global::__Game__>();
        ins.GetComponentInChildren<global::_ChangePlayerImg>();
        ins.GetComponentInChildren<global::_Login>();
        ins.GetComponentInChildren<global::_LoginBg>();
        ins.GetComponentInChildren<global::_LoginLogo>();
        ins.GetComponentInChildren<global::_Notice>();
        ins.GetComponentInChildren<global::_OpDirector>();
        ins.GetComponentInChildren<global::_ServerListItem>();
        ins.GetComponentInChildren<global::_ServerNotice>();
        ins.GetComponentInChildren<global::_StartAnimation>();
        ins.GetComponentInChildren<global::_SwitchServerList>();
        ins.GetComponentInChildren<global::AlwaysLookAtNextPosition>();
        ins.GetComponentInChildren<global::CameraShakerController>();
        ins.GetComponentInChildren<global::Delay>();
        ins.GetComponentInChildren<global::DelayDestroy>();
        ins.GetComponentInChildren<global::EffectOrderUtil>();
        ins.GetComponentInChildren<global::EffectTextGradient>();
        ins.GetComponentInChildren<global::ModelAlpha>();
        ins.GetComponentInChildren<global::MovingTracker>();
        ins.GetComponentInChildren<global::Orbit2D>();
        ins.GetComponentInChildren<global::PrefabLightmapData>();
        ins.GetComponentInChildren<global::ShipDie>();
        ins.GetComponentInChildren<global::StarFlickering_world>();
        ins.GetComponentInChildren<global::TouchRotateModel>();
        ins.GetComponentInChildren<global::UIDepth>();
        ins.GetComponentInChildren<global::_AnimationRandomDelay>();
        ins.GetComponentInChildren<global::_AnimatorContinueOnEnable>();
        ins.GetComponentInChildren<global::_BillBoard>();
        ins.GetComponentInChildren<global::_BillBoard_UpdatePerFrame>();
        ins.GetComponentInChildren<global::_CameraMove>();
        ins.GetComponentInChildren<global::_CameraMove_Galaxy>();
        ins.GetComponentInChildren<global::_ItemVisibleSetting>();
        ins.GetComponentInChildren<global::_WorldTouchPanel>();
        ins.GetComponentInChildren<global::TimeManager>();
        ins.GetComponentInChildren<global::TouchDrag>();
        ins.GetComponentInChildren<global::UpdateManager>();
        ins.GetComponentInChildren<global::_CityTouchMove>();
        ins.GetComponentInChildren<global::_Downloader>();
        ins.GetComponentInChildren<global::_ModelClickable>();
        ins.GetComponentInChildren<global::_SubTitle>();
        ins.GetComponentInChildren<global::CameraToSpaceScroll>();
        ins.GetComponentInChildren<global::_LightPotRunner>();
        ins.GetComponentInChildren<global::_PirateAnim>();
        ins.GetComponentInChildren<global::_TextCountNum>();
        ins.GetComponentInChildren<global::_TextCountNumber>();
        ins.GetComponentInChildren<global::_TextCountTime>();
        ins.GetComponentInChildren<global::SetGridVisible>();
        ins.GetComponentInChildren<global::ImageShine>();
        ins.GetComponentInChildren<global::_SBG_broadcast>();
        ins.GetComponentInChildren<global::_SBG_fleetShip>();
        ins.GetComponentInChildren<global::_SBG_joinPanel>();
        ins.GetComponentInChildren<global::_SBG_planetPanel>();
        ins.GetComponentInChildren<global::_SpaceBattleGuide>();
        ins.GetComponentInChildren<global::_AreaBoard>();
        ins.GetComponentInChildren<global::_BaseWarpEffectControl>();
        ins.GetComponentInChildren<global::_FleetLine>();
        ins.GetComponentInChildren<global::_GalaxyRotate>();
        ins.GetComponentInChildren<global::_Galaxy_NameTag>();
        ins.GetComponentInChildren<global::_SpaceScroll>();
        ins.GetComponentInChildren<global::_WorldMeteor>();
        // These lookups name the types exactly as they are declared. A nested or namespaced name
        // such as MonoBehaviourAdapter.Adaptor must be spelled with its full path after global::,
        // or the line will not compile.
        ins.GetComponentInChildren<global::HelloWorld>();
        ins.GetComponentInChildren<global::Invocation>();
        ins.GetComponentInChildren<global::DelegateDemo>();
        ins.GetComponentInChildren<global::Inheritance>();
        ins.GetComponentInChildren<global::CLRRedirectionDemo>();
        ins.GetComponentInChildren<global::CoroutineDemo>();
        ins.GetComponentInChildren<global::MonoBehaviourAdapter.Adaptor>();
        ins.GetComponentInChildren<global::MonoBehaviourDemo>();
        ins.GetComponentInChildren<global::ReflectionDemo>();
        ins.GetComponentInChildren<global::LitJsonDemo>();
        ins.GetComponentInChildren<global::ValueTypeBindingDemo>();
        ins.GetComponentInChildren<global::CameraManager>();
        ins.GetComponentInChildren<global::_Scheduler>();
        ins.GetComponentInChildren<global::FeatureSwitch>();
        ins.GetComponentInChildren<global::_LoadingProfiler>();
        ins.GetComponentInChildren<global::QuickLocalize>();
        ins.GetComponentInChildren<global::_JDHttp>();
        ins.GetComponentInChildren<global::_JDSocketManager>();
        ins.GetComponentInChildren<global::_NetworkLoading>();
        ins.GetComponentInChildren<global::_TouchBlockLayer>();
        ins.GetComponentInChildren<global::LocalAccount>();
        ins.GetComponentInChildren<global::SDKInterface>();
        ins.GetComponentInChildren<global::CameraAdapt>();
        ins.GetComponentInChildren<global::ContinuousSlider>();
        // This name lives under the UnityEngine.UI namespace, but it is still written with
        // global:: like the lines around it. The prefix resolves the same root-level path either
        // way.
        ins.GetComponentInChildren<global::UnityEngine.UI.EmptyButton>();
        ins.GetComponentInChildren<global::InputFieldLimit>();
        ins.GetComponentInChildren<global::JDCanvasScaler>();
        ins.GetComponentInChildren<global::Text4Coord>();
        ins.GetComponentInChildren<global::TextUnderLine>();
        ins.GetComponentInChildren<global::UIPolygon>();
        ins.GetComponentInChildren<global::CameraRotateRound>();
        ins.GetComponentInChildren<global::_AlertError>();
        ins.GetComponentInChildren<global::_AlertLoading>();
        ins.GetComponentInChildren<global::_AlertOk>();
        ins.GetComponentInChildren<global::_AlertYesNo>();
        ins.GetComponentInChildren<global::_AlertYesNoWithPrompt>();
        ins.GetComponentInChildren<global::_FpsCounter>();
        ins.GetComponentInChildren<global::_Hint>();
        ins.GetComponentInChildren<global::_HintOld>();
        ins.GetComponentInChildren<global::_ListItem>();
        ins.GetComponentInChildren<global::_ListView>();
        ins.GetComponentInChildren<global::TestTemplate>();
        // From here most type arguments are interfaces. The lookup then returns the first
        // component whose class implements the interface, or null. Transform implements
        // IEnumerable, so for an active ins this line returns ins's own Transform.
        ins.GetComponentInChildren<global::System.Collections.IEnumerable>();
        ins.GetComponentInChildren<global::UnityEngine.ICanvasRaycastFilter>();
        ins.GetComponentInChildren<global::UnityEngine.EventSystems.IPointerEnterHandler>();
        // IEventSystemHandler is the base of every pointer, drag, select and submit handler
        // interface listed around it. For example, a child holding a Button answers
        // <IPointerClickHandler>, <ISubmitHandler>, <IEventSystemHandler>, <Selectable> and
        // <Button> with that one component.
        ins.GetComponentInChildren<global::UnityEngine.EventSystems.IEventSystemHandler>();
        ins.GetComponentInChildren<global::UnityEngine.EventSystems.IPointerExitHandler>();
        ins.GetComponentInChildren<global::UnityEngine.EventSystems.IPointerDownHandler>();
        ins.GetComponentInChildren<global::UnityEngine.EventSystems.IPointerUpHandler>();
        ins.GetComponentInChildren<global::UnityEngine.EventSystems.IPointerClickHandler>();
        ins.GetComponentInChildren<global::UnityEngine.EventSystems.IInitializePotentialDragHandler>();
        ins.GetComponentInChildren<global::UnityEngine.EventSystems.IBeginDragHandler>();
        ins.GetComponentInChildren<global::UnityEngine.EventSystems.IDragHandler>();
        ins.GetComponentInChildren<global::UnityEngine.EventSystems.IEndDragHandler>();
        ins.GetComponentInChildren<global::UnityEngine.EventSystems.IDropHandler>();
        ins.GetComponentInChildren<global::UnityEngine.EventSystems.IScrollHandler>();
        ins.GetComponentInChildren<global::UnityEngine.EventSystems.IUpdateSelectedHandler>();
        ins.GetComponentInChildren<global::UnityEngine.EventSystems.ISelectHandler>();
        ins.GetComponentInChildren<global::UnityEngine.EventSystems.IDeselectHandler>();
        ins.GetComponentInChildren<global::UnityEngine.EventSystems.IMoveHandler>();
        ins.GetComponentInChildren<global::UnityEngine.EventSystems.ISubmitHandler>();
        ins.GetComponentInChildren<global::UnityEngine.EventSystems.ICancelHandler>();
        // The UI interfaces below are matched the same way. Any component implementing several of
        // them, such as a layout group implementing both ILayoutElement and ILayoutController, is
        // returned by each matching line.
        ins.GetComponentInChildren<global::UnityEngine.UI.ICanvasElement>();
        ins.GetComponentInChildren<global::UnityEngine.ISerializationCallbackReceiver>();
        ins.GetComponentInChildren<global::UnityEngine.UI.ILayoutElement>();
        ins.GetComponentInChildren<global::UnityEngine.UI.IClippable>();
        ins.GetComponentInChildren<global::UnityEngine.UI.IMaskable>();
        ins.GetComponentInChildren<global::UnityEngine.UI.IMaterialModifier>();
        ins.GetComponentInChildren<global::UnityEngine.UI.IClipper>();
        ins.GetComponentInChildren<global::UnityEngine.UI.ILayoutGroup>();
        ins.GetComponentInChildren<global::UnityEngine.UI.ILayoutController>();
        ins.GetComponentInChildren<global::UnityEngine.UI.ILayoutSelfController>();
        ins.GetComponentInChildren<global::UnityEngine.UI.ILayoutIgnorer>();
        ins.GetComponentInChildren<global::UnityEngine.UI.IMeshModifier>();
        // An interface from the localization library is matched like the Unity ones: only a
        // component whose class implements it is returned.
        ins.GetComponentInChildren<global::I2.Loc.ILocalizationParamsManager>();
        // When no component on the searched hierarchy implements IComparable, this line returns
        // null. Nothing reads the result, so a null never causes an error here.
        ins.GetComponentInChildren<global::System.IComparable>();
        // This line sits among the interface lookups, but the list order carries no meaning. Each
        // call is independent and its result is dropped, so lines can be added or reordered
        // freely.
        ins.GetComponentInChildren<global::_PlanetEffect>();
        // The last lookup returns a component only when one on ins or an active descendant is an
        // instance of CrossBindingAdaptorType. Otherwise it returns null, which, like every result
        // here, is discarded.
        ins.GetComponentInChildren<global::ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>();
    }
}
