internal partial class CLR_StaticRef
{
    // DONT REMOVE, fake AddComponent
    public static void Method_GameObject_AddComponent(UnityEngine.GameObject ins)
    {
        // Names a long list of component types, one per statement, each as the type argument of a
        // generic AddComponent call on the single GameObject ins. The calls run top to bottom with
        // no branching, and no returned component is kept, so nothing later in the method depends
        // on earlier results. The list moves from built-in engine types through physics,
        // navigation, audio, animation, UI and event-system types, then library types, and ends
        // with the project's own scripts and demo classes. Base classes such as Behaviour,
        // Renderer and Collider appear beside concrete types, so the entries are grouped by area
        // rather than by what could sensibly sit together on one object.
        ins.AddComponent<UnityEngine.Behaviour>();
        ins.AddComponent<UnityEngine.BillboardRenderer>();
        // AddComponent<T> requires T to derive from Component, so every entry here must stay a
        // Component subclass or this file stops compiling. If ins is null, the first call above
        // throws before any component is added.
        ins.AddComponent<UnityEngine.Camera>();
        ins.AddComponent<UnityEngine.FlareLayer>();
        ins.AddComponent<UnityEngine.OcclusionArea>();
        ins.AddComponent<UnityEngine.OcclusionPortal>();
        // Mesh and renderer types are listed individually, base Renderer included, so each closed
        // AddComponent<T> instantiation is written out on its own.
        ins.AddComponent<UnityEngine.MeshFilter>();
        ins.AddComponent<UnityEngine.SkinnedMeshRenderer>();
        ins.AddComponent<UnityEngine.LensFlare>();
        ins.AddComponent<UnityEngine.Renderer>();
        ins.AddComponent<UnityEngine.Projector>();
        ins.AddComponent<UnityEngine.Skybox>();
        ins.AddComponent<UnityEngine.TrailRenderer>();
        ins.AddComponent<UnityEngine.LineRenderer>();
        ins.AddComponent<UnityEngine.MeshRenderer>();
        ins.AddComponent<UnityEngine.GUIElement>();
        ins.AddComponent<UnityEngine.GUITexture>();
        ins.AddComponent<UnityEngine.GUILayer>();
        ins.AddComponent<UnityEngine.Light>();
        ins.AddComponent<UnityEngine.LightProbeGroup>();
        ins.AddComponent<UnityEngine.LightProbeProxyVolume>();
        ins.AddComponent<UnityEngine.LODGroup>();
        ins.AddComponent<UnityEngine.MonoBehaviour>();
        ins.AddComponent<UnityEngine.NetworkView>();
        // RectTransform and Transform are listed like any other entry; this method does not check
        // whether ins already has one.
        ins.AddComponent<UnityEngine.RectTransform>();
        ins.AddComponent<UnityEngine.ReflectionProbe>();
        ins.AddComponent<UnityEngine.SpriteRenderer>();
        ins.AddComponent<UnityEngine.Transform>();
        ins.AddComponent<UnityEngine.WindZone>();
        ins.AddComponent<UnityEngine.ParticleSystem>();
        ins.AddComponent<UnityEngine.ParticleSystemRenderer>();
        // The 3D physics block pairs base types such as Joint and Collider with their concrete
        // subclasses, each as a separate instantiation.
        ins.AddComponent<UnityEngine.Rigidbody>();
        ins.AddComponent<UnityEngine.Joint>();
        ins.AddComponent<UnityEngine.HingeJoint>();
        ins.AddComponent<UnityEngine.SpringJoint>();
        ins.AddComponent<UnityEngine.FixedJoint>();
        ins.AddComponent<UnityEngine.CharacterJoint>();
        ins.AddComponent<UnityEngine.ConfigurableJoint>();
        ins.AddComponent<UnityEngine.ConstantForce>();
        ins.AddComponent<UnityEngine.Collider>();
        ins.AddComponent<UnityEngine.BoxCollider>();
        ins.AddComponent<UnityEngine.SphereCollider>();
        ins.AddComponent<UnityEngine.MeshCollider>();
        ins.AddComponent<UnityEngine.CapsuleCollider>();
        ins.AddComponent<UnityEngine.CharacterController>();
        // The 2D physics block is kept apart from the 3D one above because these are distinct
        // types, for example CircleCollider2D versus SphereCollider.
        ins.AddComponent<UnityEngine.CircleCollider2D>();
        ins.AddComponent<UnityEngine.BoxCollider2D>();
        ins.AddComponent<UnityEngine.Joint2D>();
        ins.AddComponent<UnityEngine.AreaEffector2D>();
        ins.AddComponent<UnityEngine.PlatformEffector2D>();
        ins.AddComponent<UnityEngine.Rigidbody2D>();
        ins.AddComponent<UnityEngine.Collider2D>();
        ins.AddComponent<UnityEngine.EdgeCollider2D>();
        ins.AddComponent<UnityEngine.CapsuleCollider2D>();
        ins.AddComponent<UnityEngine.PolygonCollider2D>();
        ins.AddComponent<UnityEngine.AnchoredJoint2D>();
        ins.AddComponent<UnityEngine.SpringJoint2D>();
        ins.AddComponent<UnityEngine.DistanceJoint2D>();
        ins.AddComponent<UnityEngine.FrictionJoint2D>();
        ins.AddComponent<UnityEngine.HingeJoint2D>();
        ins.AddComponent<UnityEngine.RelativeJoint2D>();
        ins.AddComponent<UnityEngine.SliderJoint2D>();
        ins.AddComponent<UnityEngine.TargetJoint2D>();
        ins.AddComponent<UnityEngine.FixedJoint2D>();
        ins.AddComponent<UnityEngine.WheelJoint2D>();
        ins.AddComponent<UnityEngine.PhysicsUpdateBehaviour2D>();
        ins.AddComponent<UnityEngine.ConstantForce2D>();
        ins.AddComponent<UnityEngine.Effector2D>();
        ins.AddComponent<UnityEngine.BuoyancyEffector2D>();
        ins.AddComponent<UnityEngine.PointEffector2D>();
        ins.AddComponent<UnityEngine.SurfaceEffector2D>();
        ins.AddComponent<UnityEngine.WheelCollider>();
        ins.AddComponent<UnityEngine.Cloth>();
        // The navigation types sit in UnityEngine.AI, so they are written fully qualified; there
        // are no using directives in this file.
        ins.AddComponent<UnityEngine.AI.NavMeshAgent>();
        ins.AddComponent<UnityEngine.AI.NavMeshObstacle>();
        ins.AddComponent<UnityEngine.AI.OffMeshLink>();
        // Audio listener, source, zone and each filter type get their own line; adding a new
        // filter type means adding another line of the same shape.
        ins.AddComponent<UnityEngine.AudioListener>();
        ins.AddComponent<UnityEngine.AudioSource>();
        ins.AddComponent<UnityEngine.AudioReverbZone>();
        ins.AddComponent<UnityEngine.AudioLowPassFilter>();
        ins.AddComponent<UnityEngine.AudioHighPassFilter>();
        ins.AddComponent<UnityEngine.AudioDistortionFilter>();
        ins.AddComponent<UnityEngine.AudioEchoFilter>();
        ins.AddComponent<UnityEngine.AudioChorusFilter>();
        ins.AddComponent<UnityEngine.AudioReverbFilter>();
        ins.AddComponent<UnityEngine.Animation>();
        ins.AddComponent<UnityEngine.Animator>();
        ins.AddComponent<UnityEngine.Terrain>();
        ins.AddComponent<UnityEngine.Tree>();
        ins.AddComponent<UnityEngine.GUIText>();
        ins.AddComponent<UnityEngine.TextMesh>();
        // Canvas, CanvasGroup and CanvasRenderer are engine types in UnityEngine, separate from
        // the UnityEngine.UI components further down.
        ins.AddComponent<UnityEngine.Canvas>();
        ins.AddComponent<UnityEngine.CanvasGroup>();
        ins.AddComponent<UnityEngine.CanvasRenderer>();
        ins.AddComponent<UnityEngine.TerrainCollider>();
        ins.AddComponent<UnityEngine.Networking.Match.NetworkMatch>();
        // The event-system entries include abstract-looking bases such as BaseInputModule and
        // BaseRaycaster next to concrete modules and raycasters, following the same
        // one-type-per-line rule.
        ins.AddComponent<UnityEngine.EventSystems.EventSystem>();
        ins.AddComponent<UnityEngine.EventSystems.EventTrigger>();
        ins.AddComponent<UnityEngine.EventSystems.UIBehaviour>();
        ins.AddComponent<UnityEngine.EventSystems.BaseInput>();
        ins.AddComponent<UnityEngine.EventSystems.BaseInputModule>();
        ins.AddComponent<UnityEngine.EventSystems.PointerInputModule>();
        ins.AddComponent<UnityEngine.EventSystems.StandaloneInputModule>();
        ins.AddComponent<UnityEngine.EventSystems.BaseRaycaster>();
        ins.AddComponent<UnityEngine.EventSystems.Physics2DRaycaster>();
        ins.AddComponent<UnityEngine.EventSystems.PhysicsRaycaster>();
        ins.AddComponent<UnityEngine.UI.Button>();
        ins.AddComponent<UnityEngine.UI.Dropdown>();
        ins.AddComponent<UnityEngine.UI.Graphic>();
        ins.AddComponent<UnityEngine.UI.GraphicRaycaster>();
        ins.AddComponent<UnityEngine.UI.Image>();
        ins.AddComponent<UnityEngine.UI.InputField>();
        ins.AddComponent<UnityEngine.UI.Mask>();
        ins.AddComponent<UnityEngine.UI.MaskableGraphic>();
        ins.AddComponent<UnityEngine.UI.RawImage>();
        ins.AddComponent<UnityEngine.UI.RectMask2D>();
        ins.AddComponent<UnityEngine.UI.Scrollbar>();
        ins.AddComponent<UnityEngine.UI.ScrollRect>();
        ins.AddComponent<UnityEngine.UI.Selectable>();
        ins.AddComponent<UnityEngine.UI.Slider>();
        ins.AddComponent<UnityEngine.UI.Text>();
        ins.AddComponent<UnityEngine.UI.Toggle>();
        ins.AddComponent<UnityEngine.UI.ToggleGroup>();
        ins.AddComponent<UnityEngine.UI.AspectRatioFitter>();
        ins.AddComponent<UnityEngine.UI.CanvasScaler>();
        ins.AddComponent<UnityEngine.UI.ContentSizeFitter>();
        ins.AddComponent<UnityEngine.UI.GridLayoutGroup>();
        ins.AddComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        ins.AddComponent<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
        ins.AddComponent<UnityEngine.UI.LayoutElement>();
        ins.AddComponent<UnityEngine.UI.LayoutGroup>();
        ins.AddComponent<UnityEngine.UI.VerticalLayoutGroup>();
        ins.AddComponent<UnityEngine.UI.BaseMeshEffect>();
        ins.AddComponent<UnityEngine.UI.Outline>();
        ins.AddComponent<UnityEngine.UI.PositionAsUV1>();
        ins.AddComponent<UnityEngine.UI.Shadow>();
        // From here on, names without a namespace resolve with no using directive in this file, so
        // they live in the global namespace or are reachable from CLR_StaticRef itself.
        ins.AddComponent<BuglyInit>();
        ins.AddComponent<EZCameraShake.CameraShaker>();
        // I2.CoroutineManager and I2.Loc.CoroutineManager are two distinct types in different
        // namespaces, so both entries are needed, not one duplicated.
        ins.AddComponent<I2.CoroutineManager>();
        ins.AddComponent<I2.Loc.CoroutineManager>();
        ins.AddComponent<I2.Loc.LanguageSource>();
        ins.AddComponent<I2.Loc.Localize>();
        ins.AddComponent<I2.Loc.LocalizeDropdown>();
        ins.AddComponent<I2.Loc.AutoChangeCultureInfo>();
        ins.AddComponent<I2.Loc.LocalizationParamsManager>();
        ins.AddComponent<I2.Loc.RegisterGlobalParameters>();
        ins.AddComponent<I2.Loc.ResourceManager>();
        ins.AddComponent<I2.Loc.SetLanguage>();
        // Project scripts follow. Renaming, deleting or moving any of them into a namespace breaks
        // this file until the matching line is updated.
        ins.AddComponent<AudioManager>();
        ins.AddComponent<SoundTrigger>();
        ins.AddComponent<WeaponController>();
        ins.AddComponent<_BattleEffectSystem>();
        ins.AddComponent<_BattlePreload>();
        ins.AddComponent<_BattleShipUi>();
        ins.AddComponent<BlurBg>();
        ins.AddComponent<BlurEffect>();
        ins.AddComponent<ObjectGroup>();
        // Names that start with an underscore, such as _AssetsManager and __Game__, are used
        // exactly as declared; the compiler matches them character for character.
        ins.AddComponent<_AssetsManager>();
        ins.AddComponent<__Game__>();
        ins.AddComponent<_ChangePlayerImg>();
        ins.AddComponent<_Login>();
        ins.AddComponent<_LoginBg>();
        ins.AddComponent<_LoginLogo>();
        ins.AddComponent<_Notice>();
        ins.AddComponent<_OpDirector>();
        ins.AddComponent<_ServerListItem>();
        ins.AddComponent<_ServerNotice>();
        ins.AddComponent<_StartAnimation>();
        ins.AddComponent<_SwitchServerList>();
        ins.AddComponent<AlwaysLookAtNextPosition>();
        ins.AddComponent<CameraShakerController>();
        ins.AddComponent<Delay>();
        ins.AddComponent<DelayDestroy>();
        ins.AddComponent<EffectOrderUtil>();
        ins.AddComponent<EffectTextGradient>();
        ins.AddComponent<ModelAlpha>();
        ins.AddComponent<MovingTracker>();
        ins.AddComponent<Orbit2D>();
        ins.AddComponent<PrefabLightmapData>();
        ins.AddComponent<ShipDie>();
        ins.AddComponent<StarFlickering_world>();
        ins.AddComponent<TouchRotateModel>();
        ins.AddComponent<UIDepth>();
        // Similar names here are separate types, for example _BillBoard and
        // _BillBoard_UpdatePerFrame, or _CameraMove and _CameraMove_Galaxy, and each needs its own
        // line.
        ins.AddComponent<_AnimationRandomDelay>();
        ins.AddComponent<_AnimatorContinueOnEnable>();
        ins.AddComponent<_BillBoard>();
        ins.AddComponent<_BillBoard_UpdatePerFrame>();
        ins.AddComponent<_CameraMove>();
        ins.AddComponent<_CameraMove_Galaxy>();
        ins.AddComponent<_ItemVisibleSetting>();
        ins.AddComponent<_WorldTouchPanel>();
        ins.AddComponent<TimeManager>();
        ins.AddComponent<TouchDrag>();
        ins.AddComponent<UpdateManager>();
        ins.AddComponent<_CityTouchMove>();
        ins.AddComponent<_Downloader>();
        ins.AddComponent<_ModelClickable>();
        ins.AddComponent<_SubTitle>();
        ins.AddComponent<CameraToSpaceScroll>();
        ins.AddComponent<_LightPotRunner>();
        ins.AddComponent<_PirateAnim>();
        // _TextCountNum and _TextCountNumber are two different types; dropping either as a
        // presumed duplicate would remove that type's only instantiation in this method.
        ins.AddComponent<_TextCountNum>();
        ins.AddComponent<_TextCountNumber>();
        ins.AddComponent<_TextCountTime>();
        ins.AddComponent<SetGridVisible>();
        ins.AddComponent<ImageShine>();
        // The _SBG_ entries are listed consecutively with _SpaceBattleGuide after them; their
        // order has no effect because nothing reads the returned components.
        ins.AddComponent<_SBG_broadcast>();
        ins.AddComponent<_SBG_fleetShip>();
        ins.AddComponent<_SBG_joinPanel>();
        ins.AddComponent<_SBG_planetPanel>();
        ins.AddComponent<_SpaceBattleGuide>();
        ins.AddComponent<_AreaBoard>();
        ins.AddComponent<_BaseWarpEffectControl>();
        ins.AddComponent<_FleetLine>();
        ins.AddComponent<_GalaxyRotate>();
        ins.AddComponent<_Galaxy_NameTag>();
        ins.AddComponent<_SpaceScroll>();
        ins.AddComponent<_WorldMeteor>();
        // The demo classes form their own block, including MonoBehaviourAdapter.Adaptor, whose
        // nested type is written through its containing type name.
        ins.AddComponent<HelloWorld>();
        ins.AddComponent<Invocation>();
        ins.AddComponent<DelegateDemo>();
        ins.AddComponent<Inheritance>();
        ins.AddComponent<CLRRedirectionDemo>();
        ins.AddComponent<CoroutineDemo>();
        ins.AddComponent<MonoBehaviourAdapter.Adaptor>();
        ins.AddComponent<MonoBehaviourDemo>();
        ins.AddComponent<ReflectionDemo>();
        ins.AddComponent<LitJsonDemo>();
        ins.AddComponent<ValueTypeBindingDemo>();
        // Manager-style scripts such as CameraManager and _Scheduler are instantiated here the
        // same way as any view script.
        ins.AddComponent<CameraManager>();
        ins.AddComponent<_Scheduler>();
        ins.AddComponent<FeatureSwitch>();
        ins.AddComponent<_LoadingProfiler>();
        ins.AddComponent<QuickLocalize>();
        // The networking and account scripts in this block are referenced only through the type
        // argument; no member of them is touched here.
        ins.AddComponent<_JDHttp>();
        ins.AddComponent<_JDSocketManager>();
        ins.AddComponent<_NetworkLoading>();
        ins.AddComponent<_TouchBlockLayer>();
        ins.AddComponent<LocalAccount>();
        ins.AddComponent<SDKInterface>();
        ins.AddComponent<CameraAdapt>();
        ins.AddComponent<ContinuousSlider>();
        // UnityEngine.UI.EmptyButton is written with its namespace, like the built-in UI types,
        // because no using directive would otherwise resolve it.
        ins.AddComponent<UnityEngine.UI.EmptyButton>();
        ins.AddComponent<InputFieldLimit>();
        ins.AddComponent<JDCanvasScaler>();
        ins.AddComponent<Text4Coord>();
        ins.AddComponent<TextUnderLine>();
        ins.AddComponent<UIPolygon>();
        ins.AddComponent<CameraRotateRound>();
        // The alert family (_AlertError through _AlertYesNoWithPrompt) gets one line per type,
        // even where the names suggest related behaviour.
        ins.AddComponent<_AlertError>();
        ins.AddComponent<_AlertLoading>();
        ins.AddComponent<_AlertOk>();
        ins.AddComponent<_AlertYesNo>();
        ins.AddComponent<_AlertYesNoWithPrompt>();
        ins.AddComponent<_FpsCounter>();
        ins.AddComponent<_Hint>();
        // _Hint and _HintOld are both kept as separate entries since they are distinct types.
        ins.AddComponent<_HintOld>();
        ins.AddComponent<_ListItem>();
        ins.AddComponent<_ListView>();
        // TestTemplate closes the list; a new component type added to the project can be appended
        // after it with the same one-line pattern.
        ins.AddComponent<TestTemplate>();
    }
}
