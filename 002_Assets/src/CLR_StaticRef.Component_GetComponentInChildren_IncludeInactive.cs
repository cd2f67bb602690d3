/*
 * Calls the generic Component.GetComponentInChildren<T>(bool) on one component once for each entry
 * in a long, fixed list of type arguments, and throws away every result. The list covers engine
 * components, physics, audio, UI and event-system types, the program's own global types and a set
 * of interfaces. Nothing is stored, returned or shared between calls, so no call depends on
 * another, and their order changes only the order in which the searches run. Under ahead-of-time
 * compilation such as IL2CPP, code that names a constructed generic method gets that instantiation
 * compiled, so each listed GetComponentInChildren<T> variant is present in the build.
 */
using System;
using System.Collections.Generic;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.Reflection;
using ILRuntime.CLR.Utils;

partial class CLR_StaticRef
{
  /// <summary>
  /// Returns nothing and reads no field; its only effect is 296 searches, one per line, each of
  /// which Unity starts at ins itself and continues through its descendants, yielding the first
  /// match or null. Every call passes the literal false, so each search skips components on
  /// inactive GameObjects. A null ins fails on the first call with a NullReferenceException,
  /// because a C# instance call on a null reference throws before Unity is reached.
  /// </summary>
  public static void Method_Component_GetComponentInChildren ( UnityEngine.Component ins , System.Boolean includeInactive )
  {
    // Behaviour is a base class, so this search matches any Behaviour subclass, for example a
    // Camera or Light, whichever the search order reaches first; the result is dropped like all
    // the others.
    ins.GetComponentInChildren<UnityEngine.Behaviour> (false);
    ins.GetComponentInChildren<UnityEngine.BillboardRenderer> (false);
    ins.GetComponentInChildren<UnityEngine.Camera> (false);
    ins.GetComponentInChildren<UnityEngine.FlareLayer> (false);
    ins.GetComponentInChildren<UnityEngine.OcclusionArea> (false);
    ins.GetComponentInChildren<UnityEngine.OcclusionPortal> (false);
    ins.GetComponentInChildren<UnityEngine.MeshFilter> (false);
    ins.GetComponentInChildren<UnityEngine.SkinnedMeshRenderer> (false);
    ins.GetComponentInChildren<UnityEngine.LensFlare> (false);
    // Base and derived types are separate instantiations: GetComponentInChildren<Renderer> and
    // GetComponentInChildren<MeshRenderer> are different constructed methods, so naming Renderer
    // does not stand in for MeshRenderer, SkinnedMeshRenderer, TrailRenderer or LineRenderer. At
    // run time, a MeshRenderer in the hierarchy would satisfy both searches.
    ins.GetComponentInChildren<UnityEngine.Renderer> (false);
    ins.GetComponentInChildren<UnityEngine.Projector> (false);
    ins.GetComponentInChildren<UnityEngine.Skybox> (false);
    ins.GetComponentInChildren<UnityEngine.TrailRenderer> (false);
    ins.GetComponentInChildren<UnityEngine.LineRenderer> (false);
    ins.GetComponentInChildren<UnityEngine.MeshRenderer> (false);
    // GUIElement is a base of GUITexture on the next line and GUIText further down, and each still
    // gets its own call for the same reason as the renderer family.
    ins.GetComponentInChildren<UnityEngine.GUIElement> (false);
    ins.GetComponentInChildren<UnityEngine.GUITexture> (false);
    ins.GetComponentInChildren<UnityEngine.GUILayer> (false);
    ins.GetComponentInChildren<UnityEngine.Light> (false);
    ins.GetComponentInChildren<UnityEngine.LightProbeGroup> (false);
    ins.GetComponentInChildren<UnityEngine.LightProbeProxyVolume> (false);
    ins.GetComponentInChildren<UnityEngine.LODGroup> (false);
    // MonoBehaviour matches any script component, so on a scripted hierarchy this search usually
    // stops at the first scripted object it reaches; the program's own types listed further down
    // still each have a separate call, even if they derive from it.
    ins.GetComponentInChildren<UnityEngine.MonoBehaviour> (false);
    ins.GetComponentInChildren<UnityEngine.NetworkView> (false);
    // RectTransform derives from Transform, so on a UI object this search and the Transform one
    // below can return the same component.
    ins.GetComponentInChildren<UnityEngine.RectTransform> (false);
    ins.GetComponentInChildren<UnityEngine.ReflectionProbe> (false);
    ins.GetComponentInChildren<UnityEngine.SpriteRenderer> (false);
    // Every GameObject carries a Transform, so when ins sits on an active GameObject this search
    // ends on ins's own Transform without visiting any child.
    ins.GetComponentInChildren<UnityEngine.Transform> (false);
    ins.GetComponentInChildren<UnityEngine.WindZone> (false);
    ins.GetComponentInChildren<UnityEngine.ParticleSystem> (false);
    ins.GetComponentInChildren<UnityEngine.ParticleSystemRenderer> (false);
    // 3D physics starts here: Rigidbody, the Joint family, ConstantForce and the Collider family,
    // each listing the base type (Joint, Collider) and every subclass as separate calls.
    ins.GetComponentInChildren<UnityEngine.Rigidbody> (false);
    ins.GetComponentInChildren<UnityEngine.Joint> (false);
    ins.GetComponentInChildren<UnityEngine.HingeJoint> (false);
    ins.GetComponentInChildren<UnityEngine.SpringJoint> (false);
    ins.GetComponentInChildren<UnityEngine.FixedJoint> (false);
    ins.GetComponentInChildren<UnityEngine.CharacterJoint> (false);
    ins.GetComponentInChildren<UnityEngine.ConfigurableJoint> (false);
    ins.GetComponentInChildren<UnityEngine.ConstantForce> (false);
    ins.GetComponentInChildren<UnityEngine.Collider> (false);
    ins.GetComponentInChildren<UnityEngine.BoxCollider> (false);
    ins.GetComponentInChildren<UnityEngine.SphereCollider> (false);
    ins.GetComponentInChildren<UnityEngine.MeshCollider> (false);
    ins.GetComponentInChildren<UnityEngine.CapsuleCollider> (false);
    ins.GetComponentInChildren<UnityEngine.CharacterController> (false);
    // 2D physics follows, with Collider2D, Joint2D, AnchoredJoint2D, Effector2D and
    // PhysicsUpdateBehaviour2D next to their subclasses. 2D and 3D types never match the same
    // component: a BoxCollider2D satisfies the Collider2D search but not the Collider one above.
    ins.GetComponentInChildren<UnityEngine.CircleCollider2D> (false);
    ins.GetComponentInChildren<UnityEngine.BoxCollider2D> (false);
    ins.GetComponentInChildren<UnityEngine.Joint2D> (false);
    ins.GetComponentInChildren<UnityEngine.AreaEffector2D> (false);
    ins.GetComponentInChildren<UnityEngine.PlatformEffector2D> (false);
    ins.GetComponentInChildren<UnityEngine.Rigidbody2D> (false);
    ins.GetComponentInChildren<UnityEngine.Collider2D> (false);
    ins.GetComponentInChildren<UnityEngine.EdgeCollider2D> (false);
    ins.GetComponentInChildren<UnityEngine.CapsuleCollider2D> (false);
    ins.GetComponentInChildren<UnityEngine.PolygonCollider2D> (false);
    ins.GetComponentInChildren<UnityEngine.AnchoredJoint2D> (false);
    ins.GetComponentInChildren<UnityEngine.SpringJoint2D> (false);
    ins.GetComponentInChildren<UnityEngine.DistanceJoint2D> (false);
    ins.GetComponentInChildren<UnityEngine.FrictionJoint2D> (false);
    ins.GetComponentInChildren<UnityEngine.HingeJoint2D> (false);
    ins.GetComponentInChildren<UnityEngine.RelativeJoint2D> (false);
    ins.GetComponentInChildren<UnityEngine.SliderJoint2D> (false);
    ins.GetComponentInChildren<UnityEngine.TargetJoint2D> (false);
    ins.GetComponentInChildren<UnityEngine.FixedJoint2D> (false);
    ins.GetComponentInChildren<UnityEngine.WheelJoint2D> (false);
    ins.GetComponentInChildren<UnityEngine.PhysicsUpdateBehaviour2D> (false);
    ins.GetComponentInChildren<UnityEngine.ConstantForce2D> (false);
    ins.GetComponentInChildren<UnityEngine.Effector2D> (false);
    ins.GetComponentInChildren<UnityEngine.BuoyancyEffector2D> (false);
    ins.GetComponentInChildren<UnityEngine.PointEffector2D> (false);
    ins.GetComponentInChildren<UnityEngine.SurfaceEffector2D> (false);
    ins.GetComponentInChildren<UnityEngine.WheelCollider> (false);
    ins.GetComponentInChildren<UnityEngine.Cloth> (false);
    // Names are fully qualified throughout because the file imports no UnityEngine namespace;
    // nested namespaces such as UnityEngine.AI follow the same pattern.
    ins.GetComponentInChildren<UnityEngine.AI.NavMeshAgent> (false);
    ins.GetComponentInChildren<UnityEngine.AI.NavMeshObstacle> (false);
    ins.GetComponentInChildren<UnityEngine.AI.OffMeshLink> (false);
    // The audio source, listener, reverb zone and filters are separate component types, so a
    // search for one filter never returns another.
    ins.GetComponentInChildren<UnityEngine.AudioListener> (false);
    ins.GetComponentInChildren<UnityEngine.AudioSource> (false);
    ins.GetComponentInChildren<UnityEngine.AudioReverbZone> (false);
    ins.GetComponentInChildren<UnityEngine.AudioLowPassFilter> (false);
    ins.GetComponentInChildren<UnityEngine.AudioHighPassFilter> (false);
    ins.GetComponentInChildren<UnityEngine.AudioDistortionFilter> (false);
    ins.GetComponentInChildren<UnityEngine.AudioEchoFilter> (false);
    ins.GetComponentInChildren<UnityEngine.AudioChorusFilter> (false);
    ins.GetComponentInChildren<UnityEngine.AudioReverbFilter> (false);
    // Animation and Animator are unrelated component types, so each needs its own call and the two
    // searches can return components on different objects.
    ins.GetComponentInChildren<UnityEngine.Animation> (false);
    ins.GetComponentInChildren<UnityEngine.Animator> (false);
    ins.GetComponentInChildren<UnityEngine.Terrain> (false);
    ins.GetComponentInChildren<UnityEngine.Tree> (false);
    // GUIText and TextMesh both show text but are unrelated types, so neither search returns the
    // other's component.
    ins.GetComponentInChildren<UnityEngine.GUIText> (false);
    ins.GetComponentInChildren<UnityEngine.TextMesh> (false);
    ins.GetComponentInChildren<UnityEngine.Canvas> (false);
    ins.GetComponentInChildren<UnityEngine.CanvasGroup> (false);
    ins.GetComponentInChildren<UnityEngine.CanvasRenderer> (false);
    ins.GetComponentInChildren<UnityEngine.TerrainCollider> (false);
    ins.GetComponentInChildren<UnityEngine.Networking.Match.NetworkMatch> (false);
    // The event-system block mixes base types such as UIBehaviour, BaseInputModule and
    // BaseRaycaster with their subclasses. A StandaloneInputModule in the hierarchy would match
    // the StandaloneInputModule, PointerInputModule, BaseInputModule and UIBehaviour searches
    // alike.
    ins.GetComponentInChildren<UnityEngine.EventSystems.EventSystem> (false);
    ins.GetComponentInChildren<UnityEngine.EventSystems.EventTrigger> (false);
    ins.GetComponentInChildren<UnityEngine.EventSystems.UIBehaviour> (false);
    ins.GetComponentInChildren<UnityEngine.EventSystems.BaseInput> (false);
    ins.GetComponentInChildren<UnityEngine.EventSystems.BaseInputModule> (false);
    ins.GetComponentInChildren<UnityEngine.EventSystems.PointerInputModule> (false);
    ins.GetComponentInChildren<UnityEngine.EventSystems.StandaloneInputModule> (false);
    ins.GetComponentInChildren<UnityEngine.EventSystems.BaseRaycaster> (false);
    ins.GetComponentInChildren<UnityEngine.EventSystems.Physics2DRaycaster> (false);
    ins.GetComponentInChildren<UnityEngine.EventSystems.PhysicsRaycaster> (false);
    // For UI components, Selectable, Graphic, MaskableGraphic, LayoutGroup,
    // HorizontalOrVerticalLayoutGroup and BaseMeshEffect are bases of other entries. A Button
    // would match both the Button search and the Selectable search, and an Outline would match the
    // Outline, Shadow and BaseMeshEffect searches.
    ins.GetComponentInChildren<UnityEngine.UI.Button> (false);
    ins.GetComponentInChildren<UnityEngine.UI.Dropdown> (false);
    ins.GetComponentInChildren<UnityEngine.UI.Graphic> (false);
    ins.GetComponentInChildren<UnityEngine.UI.GraphicRaycaster> (false);
    ins.GetComponentInChildren<UnityEngine.UI.Image> (false);
    ins.GetComponentInChildren<UnityEngine.UI.InputField> (false);
    ins.GetComponentInChildren<UnityEngine.UI.Mask> (false);
    ins.GetComponentInChildren<UnityEngine.UI.MaskableGraphic> (false);
    ins.GetComponentInChildren<UnityEngine.UI.RawImage> (false);
    ins.GetComponentInChildren<UnityEngine.UI.RectMask2D> (false);
    ins.GetComponentInChildren<UnityEngine.UI.Scrollbar> (false);
    ins.GetComponentInChildren<UnityEngine.UI.ScrollRect> (false);
    ins.GetComponentInChildren<UnityEngine.UI.Selectable> (false);
    ins.GetComponentInChildren<UnityEngine.UI.Slider> (false);
    ins.GetComponentInChildren<UnityEngine.UI.Text> (false);
    ins.GetComponentInChildren<UnityEngine.UI.Toggle> (false);
    ins.GetComponentInChildren<UnityEngine.UI.ToggleGroup> (false);
    ins.GetComponentInChildren<UnityEngine.UI.AspectRatioFitter> (false);
    ins.GetComponentInChildren<UnityEngine.UI.CanvasScaler> (false);
    ins.GetComponentInChildren<UnityEngine.UI.ContentSizeFitter> (false);
    ins.GetComponentInChildren<UnityEngine.UI.GridLayoutGroup> (false);
    ins.GetComponentInChildren<UnityEngine.UI.HorizontalLayoutGroup> (false);
    ins.GetComponentInChildren<UnityEngine.UI.HorizontalOrVerticalLayoutGroup> (false);
    ins.GetComponentInChildren<UnityEngine.UI.LayoutElement> (false);
    ins.GetComponentInChildren<UnityEngine.UI.LayoutGroup> (false);
    ins.GetComponentInChildren<UnityEngine.UI.VerticalLayoutGroup> (false);
    ins.GetComponentInChildren<UnityEngine.UI.BaseMeshEffect> (false);
    ins.GetComponentInChildren<UnityEngine.UI.Outline> (false);
    ins.GetComponentInChildren<UnityEngine.UI.PositionAsUV1> (false);
    ins.GetComponentInChildren<UnityEngine.UI.Shadow> (false);
    // From here the type arguments are the program's own types in the global namespace and in the
    // I2 and EZCameraShake namespaces. global:: resolves each name from the root namespace, so a
    // same-named type nested elsewhere cannot be picked up instead.
    ins.GetComponentInChildren<global::BuglyInit> (false);
    ins.GetComponentInChildren<global::EZCameraShake.CameraShaker> (false);
    // I2.CoroutineManager and I2.Loc.CoroutineManager share a simple name but are distinct types,
    // so they are two separate instantiations and neither search can find the other's component.
    ins.GetComponentInChildren<global::I2.CoroutineManager> (false);
    ins.GetComponentInChildren<global::I2.Loc.CoroutineManager> (false);
    ins.GetComponentInChildren<global::I2.Loc.LanguageSource> (false);
    ins.GetComponentInChildren<global::I2.Loc.Localize> (false);
    ins.GetComponentInChildren<global::I2.Loc.LocalizeDropdown> (false);
    ins.GetComponentInChildren<global::I2.Loc.AutoChangeCultureInfo> (false);
    ins.GetComponentInChildren<global::I2.Loc.LocalizationParamsManager> (false);
    ins.GetComponentInChildren<global::I2.Loc.RegisterGlobalParameters> (false);
    ins.GetComponentInChildren<global::I2.Loc.ResourceManager> (false);
    ins.GetComponentInChildren<global::I2.Loc.SetLanguage> (false);
    ins.GetComponentInChildren<global::AudioManager> (false);
    ins.GetComponentInChildren<global::SoundTrigger> (false);
    ins.GetComponentInChildren<global::WeaponController> (false);
    ins.GetComponentInChildren<global::_BattleEffectSystem> (false);
    ins.GetComponentInChildren<global::_BattlePreload> (false);
    ins.GetComponentInChildren<global::_BattleShipUi> (false);
    ins.GetComponentInChildren<global::BlurBg> (false);
    ins.GetComponentInChildren<global::BlurEffect> (false);
    ins.GetComponentInChildren<global::ObjectGroup> (false);
    ins.GetComponentInChildren<global::_AssetsManager> (false);
    ins.GetComponentInChildren<global::__Game__> (false);
    ins.GetComponentInChildren<global::_ChangePlayerImg> (false);
    ins.GetComponentInChildren<global::_Login> (false);
    ins.GetComponentInChildren<global::_LoginBg> (false);
    ins.GetComponentInChildren<global::_LoginLogo> (false);
    ins.GetComponentInChildren<global::_Notice> (false);
    ins.GetComponentInChildren<global::_OpDirector> (false);
    ins.GetComponentInChildren<global::_ServerListItem> (false);
    ins.GetComponentInChildren<global::_ServerNotice> (false);
    ins.GetComponentInChildren<global::_StartAnimation> (false);
    ins.GetComponentInChildren<global::_SwitchServerList> (false);
    ins.GetComponentInChildren<global::AlwaysLookAtNextPosition> (false);
    ins.GetComponentInChildren<global::CameraShakerController> (false);
    ins.GetComponentInChildren<global::Delay> (false);
    ins.GetComponentInChildren<global::DelayDestroy> (false);
    ins.GetComponentInChildren<global::EffectOrderUtil> (false);
    ins.GetComponentInChildren<global::EffectTextGradient> (false);
    ins.GetComponentInChildren<global::ModelAlpha> (false);
    ins.GetComponentInChildren<global::MovingTracker> (false);
    ins.GetComponentInChildren<global::Orbit2D> (false);
    ins.GetComponentInChildren<global::PrefabLightmapData> (false);
    ins.GetComponentInChildren<global::ShipDie> (false);
    ins.GetComponentInChildren<global::StarFlickering_world> (false);
    ins.GetComponentInChildren<global::TouchRotateModel> (false);
    ins.GetComponentInChildren<global::UIDepth> (false);
    ins.GetComponentInChildren<global::_AnimationRandomDelay> (false);
    ins.GetComponentInChildren<global::_AnimatorContinueOnEnable> (false);
    ins.GetComponentInChildren<global::_BillBoard> (false);
    ins.GetComponentInChildren<global::_BillBoard_UpdatePerFrame> (false);
    ins.GetComponentInChildren<global::_CameraMove> (false);
    ins.GetComponentInChildren<global::_CameraMove_Galaxy> (false);
    ins.GetComponentInChildren<global::_ItemVisibleSetting> (false);
    ins.GetComponentInChildren<global::_WorldTouchPanel> (false);
    ins.GetComponentInChildren<global::TimeManager> (false);
    ins.GetComponentInChildren<global::TouchDrag> (false);
    ins.GetComponentInChildren<global::UpdateManager> (false);
    ins.GetComponentInChildren<global::_CityTouchMove> (false);
    ins.GetComponentInChildren<global::_Downloader> (false);
    ins.GetComponentInChildren<global::_ModelClickable> (false);
    ins.GetComponentInChildren<global::_SubTitle> (false);
    ins.GetComponentInChildren<global::CameraToSpaceScroll> (false);
    ins.GetComponentInChildren<global::_LightPotRunner> (false);
    ins.GetComponentInChildren<global::_PirateAnim> (false);
    ins.GetComponentInChildren<global::_TextCountNum> (false);
    ins.GetComponentInChildren<global::_TextCountNumber> (false);
    ins.GetComponentInChildren<global::_TextCountTime> (false);
    ins.GetComponentInChildren<global::SetGridVisible> (false);
    ins.GetComponentInChildren<global::ImageShine> (false);
    ins.GetComponentInChildren<global::_SBG_broadcast> (false);
    ins.GetComponentInChildren<global::_SBG_fleetShip> (false);
    ins.GetComponentInChildren<global::_SBG_joinPanel> (false);
    ins.GetComponentInChildren<global::_SBG_planetPanel> (false);
    ins.GetComponentInChildren<global::_SpaceBattleGuide> (false);
    ins.GetComponentInChildren<global::_AreaBoard> (false);
    ins.GetComponentInChildren<global::_BaseWarpEffectControl> (false);
    ins.GetComponentInChildren<global::_FleetLine> (false);
    ins.GetComponentInChildren<global::_GalaxyRotate> (false);
    ins.GetComponentInChildren<global::_Galaxy_NameTag> (false);
    ins.GetComponentInChildren<global::_SpaceScroll> (false);
    ins.GetComponentInChildren<global::_WorldMeteor> (false);
    ins.GetComponentInChildren<global::HelloWorld> (false);
    ins.GetComponentInChildren<global::Invocation> (false);
    ins.GetComponentInChildren<global::DelegateDemo> (false);
    ins.GetComponentInChildren<global::Inheritance> (false);
    ins.GetComponentInChildren<global::CLRRedirectionDemo> (false);
    ins.GetComponentInChildren<global::CoroutineDemo> (false);
    // This instantiation is separate from the MonoBehaviour one above even if Adaptor derives from
    // it; only the exact type argument decides which constructed method is named.
    ins.GetComponentInChildren<global::MonoBehaviourAdapter.Adaptor> (false);
    ins.GetComponentInChildren<global::MonoBehaviourDemo> (false);
    ins.GetComponentInChildren<global::ReflectionDemo> (false);
    ins.GetComponentInChildren<global::LitJsonDemo> (false);
    ins.GetComponentInChildren<global::ValueTypeBindingDemo> (false);
    // Each line walks the hierarchy again whenever the method runs, so cost grows with both the
    // list length and the size of the tree under ins. If no type matches, every active descendant
    // is visited once per call, 296 times in all.
    ins.GetComponentInChildren<global::CameraManager> (false);
    ins.GetComponentInChildren<global::_Scheduler> (false);
    ins.GetComponentInChildren<global::FeatureSwitch> (false);
    ins.GetComponentInChildren<global::_LoadingProfiler> (false);
    ins.GetComponentInChildren<global::QuickLocalize> (false);
    ins.GetComponentInChildren<global::_JDHttp> (false);
    ins.GetComponentInChildren<global::_JDSocketManager> (false);
    ins.GetComponentInChildren<global::_NetworkLoading> (false);
    ins.GetComponentInChildren<global::_TouchBlockLayer> (false);
    ins.GetComponentInChildren<global::LocalAccount> (false);
    ins.GetComponentInChildren<global::SDKInterface> (false);
    ins.GetComponentInChildren<global::CameraAdapt> (false);
    ins.GetComponentInChildren<global::ContinuousSlider> (false);
    // EmptyButton is named inside the UnityEngine.UI namespace, and global:: resolves it from the
    // root the same way as the engine UI types above.
    ins.GetComponentInChildren<global::UnityEngine.UI.EmptyButton> (false);
    ins.GetComponentInChildren<global::InputFieldLimit> (false);
    ins.GetComponentInChildren<global::JDCanvasScaler> (false);
    ins.GetComponentInChildren<global::Text4Coord> (false);
    ins.GetComponentInChildren<global::TextUnderLine> (false);
    ins.GetComponentInChildren<global::UIPolygon> (false);
    ins.GetComponentInChildren<global::CameraRotateRound> (false);
    ins.GetComponentInChildren<global::_AlertError> (false);
    ins.GetComponentInChildren<global::_AlertLoading> (false);
    ins.GetComponentInChildren<global::_AlertOk> (false);
    ins.GetComponentInChildren<global::_AlertYesNo> (false);
    ins.GetComponentInChildren<global::_AlertYesNoWithPrompt> (false);
    ins.GetComponentInChildren<global::_FpsCounter> (false);
    ins.GetComponentInChildren<global::_Hint> (false);
    ins.GetComponentInChildren<global::_HintOld> (false);
    ins.GetComponentInChildren<global::_ListItem> (false);
    ins.GetComponentInChildren<global::_ListView> (false);
    ins.GetComponentInChildren<global::TestTemplate> (false);
    // Interface type arguments start here. Each search returns the first component whose class
    // implements the interface, while IEnumerable and IComparable match only components whose
    // classes implement those .NET interfaces.
    ins.GetComponentInChildren<global::System.Collections.IEnumerable> (false);
    ins.GetComponentInChildren<global::UnityEngine.ICanvasRaycastFilter> (false);
    ins.GetComponentInChildren<global::UnityEngine.EventSystems.IPointerEnterHandler> (false);
    // IEventSystemHandler is the parent of the pointer, drag, selection and navigation handler
    // interfaces around it, so this search matches any component implementing any of them. For
    // example, an EventTrigger or a Button would satisfy it, and a Button would also satisfy the
    // IPointerClickHandler and ISelectHandler searches.
    ins.GetComponentInChildren<global::UnityEngine.EventSystems.IEventSystemHandler> (false);
    ins.GetComponentInChildren<global::UnityEngine.EventSystems.IPointerExitHandler> (false);
    ins.GetComponentInChildren<global::UnityEngine.EventSystems.IPointerDownHandler> (false);
    ins.GetComponentInChildren<global::UnityEngine.EventSystems.IPointerUpHandler> (false);
    ins.GetComponentInChildren<global::UnityEngine.EventSystems.IPointerClickHandler> (false);
    ins.GetComponentInChildren<global::UnityEngine.EventSystems.IInitializePotentialDragHandler> (false);
    ins.GetComponentInChildren<global::UnityEngine.EventSystems.IBeginDragHandler> (false);
    ins.GetComponentInChildren<global::UnityEngine.EventSystems.IDragHandler> (false);
    ins.GetComponentInChildren<global::UnityEngine.EventSystems.IEndDragHandler> (false);
    ins.GetComponentInChildren<global::UnityEngine.EventSystems.IDropHandler> (false);
    ins.GetComponentInChildren<global::UnityEngine.EventSystems.IScrollHandler> (false);
    ins.GetComponentInChildren<global::UnityEngine.EventSystems.IUpdateSelectedHandler> (false);
    ins.GetComponentInChildren<global::UnityEngine.EventSystems.ISelectHandler> (false);
    ins.GetComponentInChildren<global::UnityEngine.EventSystems.IDeselectHandler> (false);
    ins.GetComponentInChildren<global::UnityEngine.EventSystems.IMoveHandler> (false);
    ins.GetComponentInChildren<global::UnityEngine.EventSystems.ISubmitHandler> (false);
    ins.GetComponentInChildren<global::UnityEngine.EventSystems.ICancelHandler> (false);
    // For layout, clipping, masking and mesh-modifier interfaces, one component often matches
    // several searches. An Image implements ILayoutElement, ICanvasRaycastFilter and
    // ISerializationCallbackReceiver, and through MaskableGraphic it also implements IClippable,
    // IMaskable and IMaterialModifier, so all of these searches can land on the same component.
    ins.GetComponentInChildren<global::UnityEngine.UI.ICanvasElement> (false);
    ins.GetComponentInChildren<global::UnityEngine.ISerializationCallbackReceiver> (false);
    ins.GetComponentInChildren<global::UnityEngine.UI.ILayoutElement> (false);
    ins.GetComponentInChildren<global::UnityEngine.UI.IClippable> (false);
    ins.GetComponentInChildren<global::UnityEngine.UI.IMaskable> (false);
    ins.GetComponentInChildren<global::UnityEngine.UI.IMaterialModifier> (false);
    ins.GetComponentInChildren<global::UnityEngine.UI.IClipper> (false);
    ins.GetComponentInChildren<global::UnityEngine.UI.ILayoutGroup> (false);
    ins.GetComponentInChildren<global::UnityEngine.UI.ILayoutController> (false);
    ins.GetComponentInChildren<global::UnityEngine.UI.ILayoutSelfController> (false);
    ins.GetComponentInChildren<global::UnityEngine.UI.ILayoutIgnorer> (false);
    ins.GetComponentInChildren<global::UnityEngine.UI.IMeshModifier> (false);
    // An interface from I2.Loc, listed with the engine interfaces; the search returns whichever
    // component implements it first, or null.
    ins.GetComponentInChildren<global::I2.Loc.ILocalizationParamsManager> (false);
    // IComparable comes from System and matches only a component whose class implements it;
    // otherwise the search yields null.
    ins.GetComponentInChildren<global::System.IComparable> (false);
    // A single class type after the interfaces, with its own instantiation like every other line.
    ins.GetComponentInChildren<global::_PlanetEffect> (false);
    // The global:: qualified name resolves to the same type the file's
    // ILRuntime.Runtime.Enviorment using directive would; the search matches any component whose
    // class is or derives from CrossBindingAdaptorType.
    ins.GetComponentInChildren<global::ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType> (false);
  }
}
