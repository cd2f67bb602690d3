internal partial class CLR_StaticRef
{
  /// <summary>
  /// Calls Component.GetComponentInParent&lt;T&gt; once for each of 296 type arguments on the same
  /// instance and discards every result, so the method returns nothing and leaves the hierarchy as
  /// it was. Its only effects are the lookups themselves and the fact that each listed T appears as
  /// a concrete construction of the generic method. Each call first searches the GameObject that
  /// ins belongs to, then each ancestor in turn. It stops at the first component assignable to T,
  /// or yields null if none is found. A null ins throws a NullReferenceException at the first call,
  /// before any other lookup runs.
  /// </summary>
  public static void Method_Component_GetComponentInParent(UnityEngine.Component ins)
  {
    // Behaviour is a base class, so this matches the nearest component of any derived type, for
    // example a Camera or a MonoBehaviour script on the same object, whether or not it is enabled.
    // The more specific requests further down are separate searches and do not reuse this result.
    ins.GetComponentInParent<UnityEngine.Behaviour>();
    ins.GetComponentInParent<UnityEngine.BillboardRenderer>();
    ins.GetComponentInParent<UnityEngine.Camera>();
    ins.GetComponentInParent<UnityEngine.FlareLayer>();
    ins.GetComponentInParent<UnityEngine.OcclusionArea>();
    ins.GetComponentInParent<UnityEngine.OcclusionPortal>();
    ins.GetComponentInParent<UnityEngine.MeshFilter>();
    ins.GetComponentInParent<UnityEngine.SkinnedMeshRenderer>();
    ins.GetComponentInParent<UnityEngine.LensFlare>();
    // Renderer sits above the concrete renderers requested around it. On an object holding only a
    // MeshRenderer, this call and the MeshRenderer call both return that same component, while the
    // SkinnedMeshRenderer, TrailRenderer and LineRenderer calls carry on up to the parents.
    ins.GetComponentInParent<UnityEngine.Renderer>();
    ins.GetComponentInParent<UnityEngine.Projector>();
    ins.GetComponentInParent<UnityEngine.Skybox>();
    ins.GetComponentInParent<UnityEngine.TrailRenderer>();
    ins.GetComponentInParent<UnityEngine.LineRenderer>();
    ins.GetComponentInParent<UnityEngine.MeshRenderer>();
    ins.GetComponentInParent<UnityEngine.GUIElement>();
    ins.GetComponentInParent<UnityEngine.GUITexture>();
    ins.GetComponentInParent<UnityEngine.GUILayer>();
    ins.GetComponentInParent<UnityEngine.Light>();
    ins.GetComponentInParent<UnityEngine.LightProbeGroup>();
    ins.GetComponentInParent<UnityEngine.LightProbeProxyVolume>();
    ins.GetComponentInParent<UnityEngine.LODGroup>();
    ins.GetComponentInParent<UnityEngine.MonoBehaviour>();
    ins.GetComponentInParent<UnityEngine.NetworkView>();
    // RectTransform derives from Transform, so on a UI object this call and the Transform request
    // return the same RectTransform instance.
    ins.GetComponentInParent<UnityEngine.RectTransform>();
    ins.GetComponentInParent<UnityEngine.ReflectionProbe>();
    ins.GetComponentInParent<UnityEngine.SpriteRenderer>();
    // Every GameObject carries a Transform, so on an active object this lookup never reaches the
    // parents. It returns ins.transform itself, unlike most requests here, which can come back
    // null.
    ins.GetComponentInParent<UnityEngine.Transform>();
    ins.GetComponentInParent<UnityEngine.WindZone>();
    ins.GetComponentInParent<UnityEngine.ParticleSystem>();
    ins.GetComponentInParent<UnityEngine.ParticleSystemRenderer>();
    // Joint is requested before its subclasses HingeJoint, SpringJoint, FixedJoint, CharacterJoint
    // and ConfigurableJoint. With only a HingeJoint on the parent, the Joint and HingeJoint calls
    // both return it, while the other joint calls keep searching and yield null.
    ins.GetComponentInParent<UnityEngine.Rigidbody>();
    ins.GetComponentInParent<UnityEngine.Joint>();
    ins.GetComponentInParent<UnityEngine.HingeJoint>();
    ins.GetComponentInParent<UnityEngine.SpringJoint>();
    ins.GetComponentInParent<UnityEngine.FixedJoint>();
    ins.GetComponentInParent<UnityEngine.CharacterJoint>();
    ins.GetComponentInParent<UnityEngine.ConfigurableJoint>();
    ins.GetComponentInParent<UnityEngine.ConstantForce>();
    // Collider also covers CharacterController, WheelCollider and TerrainCollider, which are
    // requested separately later in the list. A GameObject with a CharacterController therefore
    // satisfies both this call and the CharacterController call.
    ins.GetComponentInParent<UnityEngine.Collider>();
    ins.GetComponentInParent<UnityEngine.BoxCollider>();
    ins.GetComponentInParent<UnityEngine.SphereCollider>();
    ins.GetComponentInParent<UnityEngine.MeshCollider>();
    ins.GetComponentInParent<UnityEngine.CapsuleCollider>();
    ins.GetComponentInParent<UnityEngine.CharacterController>();
    ins.GetComponentInParent<UnityEngine.CircleCollider2D>();
    ins.GetComponentInParent<UnityEngine.BoxCollider2D>();
    // The 2D physics types form their own hierarchy, so a Collider2D never satisfies the Collider
    // request above, and a 3D collider never satisfies Collider2D. Joint2D, AnchoredJoint2D,
    // Effector2D and PhysicsUpdateBehaviour2D are base types, so each can return the same
    // component as one of the concrete 2D requests beside it.
    ins.GetComponentInParent<UnityEngine.Joint2D>();
    ins.GetComponentInParent<UnityEngine.AreaEffector2D>();
    ins.GetComponentInParent<UnityEngine.PlatformEffector2D>();
    ins.GetComponentInParent<UnityEngine.Rigidbody2D>();
    ins.GetComponentInParent<UnityEngine.Collider2D>();
    ins.GetComponentInParent<UnityEngine.EdgeCollider2D>();
    ins.GetComponentInParent<UnityEngine.CapsuleCollider2D>();
    ins.GetComponentInParent<UnityEngine.PolygonCollider2D>();
    ins.GetComponentInParent<UnityEngine.AnchoredJoint2D>();
    ins.GetComponentInParent<UnityEngine.SpringJoint2D>();
    ins.GetComponentInParent<UnityEngine.DistanceJoint2D>();
    ins.GetComponentInParent<UnityEngine.FrictionJoint2D>();
    ins.GetComponentInParent<UnityEngine.HingeJoint2D>();
    ins.GetComponentInParent<UnityEngine.RelativeJoint2D>();
    ins.GetComponentInParent<UnityEngine.SliderJoint2D>();
    ins.GetComponentInParent<UnityEngine.TargetJoint2D>();
    ins.GetComponentInParent<UnityEngine.FixedJoint2D>();
    ins.GetComponentInParent<UnityEngine.WheelJoint2D>();
    ins.GetComponentInParent<UnityEngine.PhysicsUpdateBehaviour2D>();
    ins.GetComponentInParent<UnityEngine.ConstantForce2D>();
    ins.GetComponentInParent<UnityEngine.Effector2D>();
    ins.GetComponentInParent<UnityEngine.BuoyancyEffector2D>();
    ins.GetComponentInParent<UnityEngine.PointEffector2D>();
    ins.GetComponentInParent<UnityEngine.SurfaceEffector2D>();
    ins.GetComponentInParent<UnityEngine.WheelCollider>();
    ins.GetComponentInParent<UnityEngine.Cloth>();
    ins.GetComponentInParent<UnityEngine.AI.NavMeshAgent>();
    ins.GetComponentInParent<UnityEngine.AI.NavMeshObstacle>();
    ins.GetComponentInParent<UnityEngine.AI.OffMeshLink>();
    ins.GetComponentInParent<UnityEngine.AudioListener>();
    ins.GetComponentInParent<UnityEngine.AudioSource>();
    ins.GetComponentInParent<UnityEngine.AudioReverbZone>();
    ins.GetComponentInParent<UnityEngine.AudioLowPassFilter>();
    ins.GetComponentInParent<UnityEngine.AudioHighPassFilter>();
    ins.GetComponentInParent<UnityEngine.AudioDistortionFilter>();
    ins.GetComponentInParent<UnityEngine.AudioEchoFilter>();
    ins.GetComponentInParent<UnityEngine.AudioChorusFilter>();
    ins.GetComponentInParent<UnityEngine.AudioReverbFilter>();
    ins.GetComponentInParent<UnityEngine.Animation>();
    ins.GetComponentInParent<UnityEngine.Animator>();
    ins.GetComponentInParent<UnityEngine.Terrain>();
    ins.GetComponentInParent<UnityEngine.Tree>();
    ins.GetComponentInParent<UnityEngine.GUIText>();
    ins.GetComponentInParent<UnityEngine.TextMesh>();
    ins.GetComponentInParent<UnityEngine.Canvas>();
    ins.GetComponentInParent<UnityEngine.CanvasGroup>();
    ins.GetComponentInParent<UnityEngine.CanvasRenderer>();
    ins.GetComponentInParent<UnityEngine.TerrainCollider>();
    ins.GetComponentInParent<UnityEngine.Networking.Match.NetworkMatch>();
    // UIBehaviour is the base of the event-system and UI components requested around it. On an
    // object holding an EventSystem, this call returns a UIBehaviour found on that object, and the
    // call stops there without looking at parents, even if a parent holds the kind of component a
    // later call asks for.
    ins.GetComponentInParent<UnityEngine.EventSystems.EventSystem>();
    ins.GetComponentInParent<UnityEngine.EventSystems.EventTrigger>();
    ins.GetComponentInParent<UnityEngine.EventSystems.UIBehaviour>();
    ins.GetComponentInParent<UnityEngine.EventSystems.BaseInput>();
    ins.GetComponentInParent<UnityEngine.EventSystems.BaseInputModule>();
    ins.GetComponentInParent<UnityEngine.EventSystems.PointerInputModule>();
    ins.GetComponentInParent<UnityEngine.EventSystems.StandaloneInputModule>();
    ins.GetComponentInParent<UnityEngine.EventSystems.BaseRaycaster>();
    ins.GetComponentInParent<UnityEngine.EventSystems.Physics2DRaycaster>();
    ins.GetComponentInParent<UnityEngine.EventSystems.PhysicsRaycaster>();
    // Selectable is the base of Button, Dropdown, InputField, Scrollbar, Slider and Toggle, and
    // MaskableGraphic and Graphic are bases of Image, RawImage and Text. On an object with a
    // Button and an Image, the Button, Selectable, Image, MaskableGraphic and Graphic calls all
    // succeed without leaving that object.
    ins.GetComponentInParent<UnityEngine.UI.Button>();
    ins.GetComponentInParent<UnityEngine.UI.Dropdown>();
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
    // GridLayoutGroup and HorizontalOrVerticalLayoutGroup both derive from LayoutGroup, and the
    // horizontal and vertical groups derive from HorizontalOrVerticalLayoutGroup. A
    // VerticalLayoutGroup on the parent therefore answers four of these requests at once.
    ins.GetComponentInParent<UnityEngine.UI.GridLayoutGroup>();
    ins.GetComponentInParent<UnityEngine.UI.HorizontalLayoutGroup>();
    ins.GetComponentInParent<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
    ins.GetComponentInParent<UnityEngine.UI.LayoutElement>();
    ins.GetComponentInParent<UnityEngine.UI.LayoutGroup>();
    ins.GetComponentInParent<UnityEngine.UI.VerticalLayoutGroup>();
    // Outline derives from Shadow, which derives from BaseMeshEffect. An Outline on the object
    // answers the BaseMeshEffect, Outline and Shadow calls, while PositionAsUV1 needs its own
    // component.
    ins.GetComponentInParent<UnityEngine.UI.BaseMeshEffect>();
    ins.GetComponentInParent<UnityEngine.UI.Outline>();
    ins.GetComponentInParent<UnityEngine.UI.PositionAsUV1>();
    ins.GetComponentInParent<UnityEngine.UI.Shadow>();
    // From here the type arguments lie outside the UnityEngine namespaces. The generic method
    // places no constraint on T, so any type is accepted, and each call yields null unless a
    // component of that type sits on ins's object or an ancestor.
    ins.GetComponentInParent<BuglyInit>();
    ins.GetComponentInParent<EZCameraShake.CameraShaker>();
    // Two distinct types share the simple name CoroutineManager, one in I2 and one in I2.Loc. The
    // namespace on each line decides which one the search looks for, so these two calls can return
    // different components or one can be null while the other is not.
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
    // Lookups that find nothing cost the most. With ins three levels below the root, each failing
    // call inspects four GameObjects, so if none of these project types is attached, every call in
    // this stretch walks the whole chain.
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
    // The qualified name selects this particular Adaptor type; a type named Adaptor elsewhere
    // would not match this request.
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
    // Most type arguments from here on are interfaces. The lookup returns the first component on
    // ins's object or an ancestor that implements the interface, so one component can satisfy
    // several of these calls. IEnumerable and IComparable are general .NET interfaces and yield a
    // result only if some attached component implements them.
    ins.GetComponentInParent<System.Collections.IEnumerable>();
    ins.GetComponentInParent<UnityEngine.ICanvasRaycastFilter>();
    // The pointer, drag, scroll, selection, move, submit and cancel handler interfaces all extend
    // IEventSystemHandler. A script implementing IPointerClickHandler is returned both by that
    // call and by the IEventSystemHandler call.
    ins.GetComponentInParent<UnityEngine.EventSystems.IPointerEnterHandler>();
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
    // Graphic implements ICanvasElement, and MaskableGraphic implements IClippable, IMaskable and
    // IMaterialModifier. On an object with an Image, each of these interface calls returns that
    // Image.
    ins.GetComponentInParent<UnityEngine.UI.ICanvasElement>();
    ins.GetComponentInParent<UnityEngine.ISerializationCallbackReceiver>();
    ins.GetComponentInParent<UnityEngine.UI.ILayoutElement>();
    ins.GetComponentInParent<UnityEngine.UI.IClippable>();
    ins.GetComponentInParent<UnityEngine.UI.IMaskable>();
    ins.GetComponentInParent<UnityEngine.UI.IMaterialModifier>();
    ins.GetComponentInParent<UnityEngine.UI.IClipper>();
    ins.GetComponentInParent<UnityEngine.UI.ILayoutGroup>();
    // ILayoutGroup and ILayoutSelfController both extend ILayoutController. A LayoutGroup answers
    // the ILayoutGroup and ILayoutController calls, and a ContentSizeFitter answers
    // ILayoutSelfController and ILayoutController.
    ins.GetComponentInParent<UnityEngine.UI.ILayoutController>();
    ins.GetComponentInParent<UnityEngine.UI.ILayoutSelfController>();
    ins.GetComponentInParent<UnityEngine.UI.ILayoutIgnorer>();
    ins.GetComponentInParent<UnityEngine.UI.IMeshModifier>();
    ins.GetComponentInParent<I2.Loc.ILocalizationParamsManager>();
    ins.GetComponentInParent<System.IComparable>();
    ins.GetComponentInParent<_PlanetEffect>();
    // The calls run strictly in the order written, and none reads another's result. Lines can be
    // added, removed or reordered without changing what the others return; only the set of type
    // arguments named here matters.
    ins.GetComponentInParent<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>();
  }
}
