partial class CLR_StaticRef
{
    /// <summary>
    /// Issues one asynchronous load request per listed type against the bundle passed in, in source
    /// order, and returns without waiting on any of them. Each call hands back an
    /// AssetBundleRequest that is discarded, so no loaded asset array is read here and the caller
    /// gets no way to watch progress or completion. If ins is null, the first call throws
    /// NullReferenceException before any request starts. Any type added to this list must derive
    /// from UnityEngine.Object, since LoadAllAssetsAsync&lt;T&gt; is constrained to that base, or
    /// the file will not compile.
    /// </summary>
    public static void Method_AssetBundle_LoadAllAssetsAsync(UnityEngine.AssetBundle ins)
    {
        // The type argument only filters which assets a request yields. Calls are independent, so
        // removing or reordering one line changes no other call's argument or result.
        ins.LoadAllAssetsAsync<UnityEngine.AssetBundle>();
        ins.LoadAllAssetsAsync<UnityEngine.AssetBundleManifest>();
        // Base and derived types are both listed, so filters overlap. A MonoBehaviour script asset
        // type matches the ScriptableObject-free Behaviour, Component and MonoBehaviour lines
        // alike where it derives from each. Each request would then yield that asset separately;
        // nothing here merges or de-duplicates the results.
        ins.LoadAllAssetsAsync<UnityEngine.ScriptableObject>();
        ins.LoadAllAssetsAsync<UnityEngine.Behaviour>();
        ins.LoadAllAssetsAsync<UnityEngine.BillboardAsset>();
        ins.LoadAllAssetsAsync<UnityEngine.BillboardRenderer>();
        ins.LoadAllAssetsAsync<UnityEngine.Camera>();
        ins.LoadAllAssetsAsync<UnityEngine.Component>();
        ins.LoadAllAssetsAsync<UnityEngine.ComputeShader>();
        ins.LoadAllAssetsAsync<UnityEngine.FlareLayer>();
        ins.LoadAllAssetsAsync<UnityEngine.GameObject>();
        ins.LoadAllAssetsAsync<UnityEngine.OcclusionArea>();
        ins.LoadAllAssetsAsync<UnityEngine.OcclusionPortal>();
        // RenderSettings, QualitySettings, LightmapSettings and GraphicsSettings are passed like
        // any other UnityEngine.Object-derived type. The constraint only checks inheritance, so
        // settings classes compile here as readily as asset classes.
        ins.LoadAllAssetsAsync<UnityEngine.RenderSettings>();
        ins.LoadAllAssetsAsync<UnityEngine.QualitySettings>();
        ins.LoadAllAssetsAsync<UnityEngine.MeshFilter>();
        ins.LoadAllAssetsAsync<UnityEngine.SkinnedMeshRenderer>();
        ins.LoadAllAssetsAsync<UnityEngine.Flare>();
        ins.LoadAllAssetsAsync<UnityEngine.LensFlare>();
        ins.LoadAllAssetsAsync<UnityEngine.Renderer>();
        ins.LoadAllAssetsAsync<UnityEngine.Projector>();
        ins.LoadAllAssetsAsync<UnityEngine.Skybox>();
        ins.LoadAllAssetsAsync<UnityEngine.TrailRenderer>();
        ins.LoadAllAssetsAsync<UnityEngine.LineRenderer>();
        ins.LoadAllAssetsAsync<UnityEngine.LightProbes>();
        ins.LoadAllAssetsAsync<UnityEngine.LightmapSettings>();
        ins.LoadAllAssetsAsync<UnityEngine.MeshRenderer>();
        ins.LoadAllAssetsAsync<UnityEngine.GUIElement>();
        ins.LoadAllAssetsAsync<UnityEngine.GUITexture>();
        ins.LoadAllAssetsAsync<UnityEngine.GUILayer>();
        ins.LoadAllAssetsAsync<UnityEngine.Light>();
        ins.LoadAllAssetsAsync<UnityEngine.LightProbeGroup>();
        ins.LoadAllAssetsAsync<UnityEngine.LightProbeProxyVolume>();
        ins.LoadAllAssetsAsync<UnityEngine.LODGroup>();
        // Mesh, Motion, Shader and Material are asset types rather than components. They sit in
        // the same flat list and go through the same call, with no branching by kind.
        ins.LoadAllAssetsAsync<UnityEngine.Mesh>();
        ins.LoadAllAssetsAsync<UnityEngine.MonoBehaviour>();
        ins.LoadAllAssetsAsync<UnityEngine.Motion>();
        ins.LoadAllAssetsAsync<UnityEngine.NetworkView>();
        ins.LoadAllAssetsAsync<UnityEngine.RectTransform>();
        ins.LoadAllAssetsAsync<UnityEngine.ReflectionProbe>();
        ins.LoadAllAssetsAsync<UnityEngine.Rendering.GraphicsSettings>();
        ins.LoadAllAssetsAsync<UnityEngine.Shader>();
        ins.LoadAllAssetsAsync<UnityEngine.Material>();
        ins.LoadAllAssetsAsync<UnityEngine.ShaderVariantCollection>();
        ins.LoadAllAssetsAsync<UnityEngine.Sprite>();
        ins.LoadAllAssetsAsync<UnityEngine.SpriteRenderer>();
        ins.LoadAllAssetsAsync<UnityEngine.ProceduralMaterial>();
        ins.LoadAllAssetsAsync<UnityEngine.ProceduralTexture>();
        ins.LoadAllAssetsAsync<UnityEngine.TextAsset>();
        // Texture is followed by its derived kinds (Texture2D, Cubemap, Texture3D, arrays,
        // SparseTexture, RenderTexture). For example, a bundle holding one Texture2D would match
        // both the Texture line and the Texture2D line, giving two requests that each can return
        // it.
        ins.LoadAllAssetsAsync<UnityEngine.Texture>();
        ins.LoadAllAssetsAsync<UnityEngine.Texture2D>();
        ins.LoadAllAssetsAsync<UnityEngine.Cubemap>();
        ins.LoadAllAssetsAsync<UnityEngine.Texture3D>();
        ins.LoadAllAssetsAsync<UnityEngine.Texture2DArray>();
        ins.LoadAllAssetsAsync<UnityEngine.CubemapArray>();
        ins.LoadAllAssetsAsync<UnityEngine.SparseTexture>();
        ins.LoadAllAssetsAsync<UnityEngine.RenderTexture>();
        ins.LoadAllAssetsAsync<UnityEngine.Transform>();
        ins.LoadAllAssetsAsync<UnityEngine.WindZone>();
        ins.LoadAllAssetsAsync<UnityEngine.ParticleSystem>();
        ins.LoadAllAssetsAsync<UnityEngine.ParticleSystemRenderer>();
        ins.LoadAllAssetsAsync<UnityEngine.Rigidbody>();
        ins.LoadAllAssetsAsync<UnityEngine.Joint>();
        ins.LoadAllAssetsAsync<UnityEngine.HingeJoint>();
        ins.LoadAllAssetsAsync<UnityEngine.SpringJoint>();
        ins.LoadAllAssetsAsync<UnityEngine.FixedJoint>();
        ins.LoadAllAssetsAsync<UnityEngine.CharacterJoint>();
        ins.LoadAllAssetsAsync<UnityEngine.ConfigurableJoint>();
        ins.LoadAllAssetsAsync<UnityEngine.ConstantForce>();
        ins.LoadAllAssetsAsync<UnityEngine.Collider>();
        ins.LoadAllAssetsAsync<UnityEngine.BoxCollider>();
        ins.LoadAllAssetsAsync<UnityEngine.SphereCollider>();
        ins.LoadAllAssetsAsync<UnityEngine.MeshCollider>();
        ins.LoadAllAssetsAsync<UnityEngine.CapsuleCollider>();
        ins.LoadAllAssetsAsync<UnityEngine.PhysicMaterial>();
        ins.LoadAllAssetsAsync<UnityEngine.CharacterController>();
        ins.LoadAllAssetsAsync<UnityEngine.CircleCollider2D>();
        ins.LoadAllAssetsAsync<UnityEngine.BoxCollider2D>();
        ins.LoadAllAssetsAsync<UnityEngine.Joint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.AreaEffector2D>();
        ins.LoadAllAssetsAsync<UnityEngine.PlatformEffector2D>();
        ins.LoadAllAssetsAsync<UnityEngine.Rigidbody2D>();
        ins.LoadAllAssetsAsync<UnityEngine.Collider2D>();
        ins.LoadAllAssetsAsync<UnityEngine.EdgeCollider2D>();
        ins.LoadAllAssetsAsync<UnityEngine.CapsuleCollider2D>();
        ins.LoadAllAssetsAsync<UnityEngine.PolygonCollider2D>();
        ins.LoadAllAssetsAsync<UnityEngine.AnchoredJoint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.SpringJoint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.DistanceJoint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.FrictionJoint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.HingeJoint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.RelativeJoint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.SliderJoint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.TargetJoint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.FixedJoint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.WheelJoint2D>();
        ins.LoadAllAssetsAsync<UnityEngine.PhysicsMaterial2D>();
        ins.LoadAllAssetsAsync<UnityEngine.PhysicsUpdateBehaviour2D>();
        ins.LoadAllAssetsAsync<UnityEngine.ConstantForce2D>();
        ins.LoadAllAssetsAsync<UnityEngine.Effector2D>();
        ins.LoadAllAssetsAsync<UnityEngine.BuoyancyEffector2D>();
        ins.LoadAllAssetsAsync<UnityEngine.PointEffector2D>();
        ins.LoadAllAssetsAsync<UnityEngine.SurfaceEffector2D>();
        ins.LoadAllAssetsAsync<UnityEngine.WheelCollider>();
        ins.LoadAllAssetsAsync<UnityEngine.Cloth>();
        ins.LoadAllAssetsAsync<UnityEngine.AI.NavMeshAgent>();
        ins.LoadAllAssetsAsync<UnityEngine.AI.NavMeshObstacle>();
        ins.LoadAllAssetsAsync<UnityEngine.AI.OffMeshLink>();
        ins.LoadAllAssetsAsync<UnityEngine.AudioClip>();
        ins.LoadAllAssetsAsync<UnityEngine.AudioListener>();
        ins.LoadAllAssetsAsync<UnityEngine.AudioSource>();
        ins.LoadAllAssetsAsync<UnityEngine.AudioReverbZone>();
        ins.LoadAllAssetsAsync<UnityEngine.AudioLowPassFilter>();
        ins.LoadAllAssetsAsync<UnityEngine.AudioHighPassFilter>();
        ins.LoadAllAssetsAsync<UnityEngine.AudioDistortionFilter>();
        ins.LoadAllAssetsAsync<UnityEngine.AudioEchoFilter>();
        ins.LoadAllAssetsAsync<UnityEngine.AudioChorusFilter>();
        ins.LoadAllAssetsAsync<UnityEngine.AudioReverbFilter>();
        ins.LoadAllAssetsAsync<UnityEngine.Audio.AudioMixer>();
        ins.LoadAllAssetsAsync<UnityEngine.Audio.AudioMixerSnapshot>();
        ins.LoadAllAssetsAsync<UnityEngine.Audio.AudioMixerGroup>();
        ins.LoadAllAssetsAsync<UnityEngine.WebCamTexture>();
        ins.LoadAllAssetsAsync<UnityEngine.AnimatorOverrideController>();
        ins.LoadAllAssetsAsync<UnityEngine.AnimationClip>();
        ins.LoadAllAssetsAsync<UnityEngine.Animation>();
        ins.LoadAllAssetsAsync<UnityEngine.Animator>();
        ins.LoadAllAssetsAsync<UnityEngine.RuntimeAnimatorController>();
        ins.LoadAllAssetsAsync<UnityEngine.Avatar>();
        ins.LoadAllAssetsAsync<UnityEngine.TerrainData>();
        ins.LoadAllAssetsAsync<UnityEngine.Terrain>();
        ins.LoadAllAssetsAsync<UnityEngine.Tree>();
        ins.LoadAllAssetsAsync<UnityEngine.GUIText>();
        ins.LoadAllAssetsAsync<UnityEngine.TextMesh>();
        ins.LoadAllAssetsAsync<UnityEngine.Font>();
        ins.LoadAllAssetsAsync<UnityEngine.Canvas>();
        ins.LoadAllAssetsAsync<UnityEngine.CanvasGroup>();
        ins.LoadAllAssetsAsync<UnityEngine.CanvasRenderer>();
        ins.LoadAllAssetsAsync<UnityEngine.TerrainCollider>();
        ins.LoadAllAssetsAsync<UnityEngine.GUISkin>();
        ins.LoadAllAssetsAsync<UnityEngine.Networking.Match.NetworkMatch>();
        ins.LoadAllAssetsAsync<UnityEngine.StateMachineBehaviour>();
        // The event-system types include bases and their subclasses side by side. For example,
        // BaseInputModule, PointerInputModule and StandaloneInputModule form a chain, so a
        // StandaloneInputModule instance in the bundle would match all three requests.
        ins.LoadAllAssetsAsync<UnityEngine.EventSystems.EventSystem>();
        ins.LoadAllAssetsAsync<UnityEngine.EventSystems.EventTrigger>();
        ins.LoadAllAssetsAsync<UnityEngine.EventSystems.UIBehaviour>();
        ins.LoadAllAssetsAsync<UnityEngine.EventSystems.BaseInput>();
        ins.LoadAllAssetsAsync<UnityEngine.EventSystems.BaseInputModule>();
        ins.LoadAllAssetsAsync<UnityEngine.EventSystems.PointerInputModule>();
        ins.LoadAllAssetsAsync<UnityEngine.EventSystems.StandaloneInputModule>();
        ins.LoadAllAssetsAsync<UnityEngine.EventSystems.BaseRaycaster>();
        ins.LoadAllAssetsAsync<UnityEngine.EventSystems.Physics2DRaycaster>();
        ins.LoadAllAssetsAsync<UnityEngine.EventSystems.PhysicsRaycaster>();
        // The UnityEngine.UI block mixes concrete controls with abstract bases such as Graphic,
        // MaskableGraphic, Selectable, LayoutGroup and BaseMeshEffect. An abstract type is a valid
        // type argument, because the constraint only needs UnityEngine.Object ancestry and nothing
        // here creates an instance of T.
        ins.LoadAllAssetsAsync<UnityEngine.UI.Button>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Dropdown>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Graphic>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.GraphicRaycaster>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Image>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.InputField>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Mask>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.MaskableGraphic>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.RawImage>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.RectMask2D>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Scrollbar>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.ScrollRect>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Selectable>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Slider>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Text>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Toggle>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.ToggleGroup>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.AspectRatioFitter>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.CanvasScaler>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.ContentSizeFitter>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.GridLayoutGroup>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.HorizontalLayoutGroup>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.LayoutElement>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.LayoutGroup>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.VerticalLayoutGroup>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.BaseMeshEffect>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Outline>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.PositionAsUV1>();
        ins.LoadAllAssetsAsync<UnityEngine.UI.Shadow>();
        ins.LoadAllAssetsAsync<BuglyInit>();
        ins.LoadAllAssetsAsync<EZCameraShake.CameraShaker>();
        ins.LoadAllAssetsAsync<I2.CoroutineManager>();
        // I2.CoroutineManager on the line above and I2.Loc.CoroutineManager here share a simple
        // name but differ by namespace. They are two distinct types and two separate requests, and
        // shortening either to the bare name would make the reference ambiguous or point at a
        // different type.
        ins.LoadAllAssetsAsync<I2.Loc.CoroutineManager>();
        ins.LoadAllAssetsAsync<I2.Loc.LanguageSource>();
        ins.LoadAllAssetsAsync<I2.Loc.Localize>();
        ins.LoadAllAssetsAsync<I2.Loc.LocalizeDropdown>();
        ins.LoadAllAssetsAsync<I2.Loc.AutoChangeCultureInfo>();
        ins.LoadAllAssetsAsync<I2.Loc.LocalizationParamsManager>();
        ins.LoadAllAssetsAsync<I2.Loc.RegisterGlobalParameters>();
        ins.LoadAllAssetsAsync<I2.Loc.ResourceManager>();
        ins.LoadAllAssetsAsync<I2.Loc.SetLanguage>();
        // Types without a namespace start here, so each name resolves in the global namespace or
        // through the enclosing scope. Renaming or moving any of them into a namespace requires
        // the matching line to be updated, or this method stops compiling.
        ins.LoadAllAssetsAsync<AudioManager>();
        ins.LoadAllAssetsAsync<SoundTrigger>();
        ins.LoadAllAssetsAsync<WeaponController>();
        ins.LoadAllAssetsAsync<_BattleEffectSystem>();
        ins.LoadAllAssetsAsync<_BattlePreload>();
        ins.LoadAllAssetsAsync<_BattleShipUi>();
        ins.LoadAllAssetsAsync<BlurBg>();
        ins.LoadAllAssetsAsync<BlurEffect>();
        ins.LoadAllAssetsAsync<ObjectGroup>();
        ins.LoadAllAssetsAsync<_AssetsManager>();
        ins.LoadAllAssetsAsync<__Game__>();
        ins.LoadAllAssetsAsync<_ChangePlayerImg>();
        ins.LoadAllAssetsAsync<_Login>();
        ins.LoadAllAssetsAsync<_LoginBg>();
        ins.LoadAllAssetsAsync<_LoginLogo>();
        ins.LoadAllAssetsAsync<_Notice>();
        ins.LoadAllAssetsAsync<_OpDirector>();
        ins.LoadAllAssetsAsync<_ServerListItem>();
        ins.LoadAllAssetsAsync<_ServerNotice>();
        ins.LoadAllAssetsAsync<_StartAnimation>();
        ins.LoadAllAssetsAsync<_SwitchServerList>();
        ins.LoadAllAssetsAsync<AlwaysLookAtNextPosition>();
        ins.LoadAllAssetsAsync<CameraShakerController>();
        ins.LoadAllAssetsAsync<Delay>();
        ins.LoadAllAssetsAsync<DelayDestroy>();
        ins.LoadAllAssetsAsync<EffectOrderUtil>();
        ins.LoadAllAssetsAsync<EffectTextGradient>();
        ins.LoadAllAssetsAsync<ModelAlpha>();
        ins.LoadAllAssetsAsync<MovingTracker>();
        ins.LoadAllAssetsAsync<Orbit2D>();
        ins.LoadAllAssetsAsync<PrefabLightmapData>();
        ins.LoadAllAssetsAsync<ShipDie>();
        ins.LoadAllAssetsAsync<StarFlickering_world>();
        ins.LoadAllAssetsAsync<TouchRotateModel>();
        ins.LoadAllAssetsAsync<UIDepth>();
        ins.LoadAllAssetsAsync<_AnimationRandomDelay>();
        ins.LoadAllAssetsAsync<_AnimatorContinueOnEnable>();
        ins.LoadAllAssetsAsync<_BillBoard>();
        ins.LoadAllAssetsAsync<_BillBoard_UpdatePerFrame>();
        ins.LoadAllAssetsAsync<_CameraMove>();
        ins.LoadAllAssetsAsync<_CameraMove_Galaxy>();
        ins.LoadAllAssetsAsync<_ItemVisibleSetting>();
        ins.LoadAllAssetsAsync<_WorldTouchPanel>();
        ins.LoadAllAssetsAsync<TimeManager>();
        ins.LoadAllAssetsAsync<TouchDrag>();
        ins.LoadAllAssetsAsync<UpdateManager>();
        ins.LoadAllAssetsAsync<_CityTouchMove>();
        ins.LoadAllAssetsAsync<_Downloader>();
        ins.LoadAllAssetsAsync<_ModelClickable>();
        ins.LoadAllAssetsAsync<_SubTitle>();
        ins.LoadAllAssetsAsync<CameraToSpaceScroll>();
        ins.LoadAllAssetsAsync<_LightPotRunner>();
        ins.LoadAllAssetsAsync<_PirateAnim>();
        ins.LoadAllAssetsAsync<_TextCountNum>();
        // _TextCountNum, _TextCountNumber and _TextCountTime are three separate type arguments.
        // Each gets its own request whatever any of them shares with the others.
        ins.LoadAllAssetsAsync<_TextCountNumber>();
        ins.LoadAllAssetsAsync<_TextCountTime>();
        ins.LoadAllAssetsAsync<SetGridVisible>();
        ins.LoadAllAssetsAsync<ImageShine>();
        ins.LoadAllAssetsAsync<_SBG_broadcast>();
        ins.LoadAllAssetsAsync<_SBG_fleetShip>();
        ins.LoadAllAssetsAsync<_SBG_joinPanel>();
        ins.LoadAllAssetsAsync<_SBG_planetPanel>();
        ins.LoadAllAssetsAsync<_SpaceBattleGuide>();
        ins.LoadAllAssetsAsync<_AreaBoard>();
        ins.LoadAllAssetsAsync<_BaseWarpEffectControl>();
        ins.LoadAllAssetsAsync<_FleetLine>();
        ins.LoadAllAssetsAsync<_GalaxyRotate>();
        ins.LoadAllAssetsAsync<_Galaxy_NameTag>();
        ins.LoadAllAssetsAsync<_SpaceScroll>();
        ins.LoadAllAssetsAsync<_WorldMeteor>();
        ins.LoadAllAssetsAsync<HelloWorld>();
        ins.LoadAllAssetsAsync<Invocation>();
        ins.LoadAllAssetsAsync<DelegateDemo>();
        ins.LoadAllAssetsAsync<Inheritance>();
        ins.LoadAllAssetsAsync<CLRRedirectionDemo>();
        ins.LoadAllAssetsAsync<CoroutineDemo>();
        // A nested type is named through its outer class, written as Outer.Inner, in the same way
        // as namespace-qualified types. It still needs UnityEngine.Object ancestry to satisfy the
        // constraint.
        ins.LoadAllAssetsAsync<MonoBehaviourAdapter.Adaptor>();
        ins.LoadAllAssetsAsync<MonoBehaviourDemo>();
        ins.LoadAllAssetsAsync<ReflectionDemo>();
        ins.LoadAllAssetsAsync<LitJsonDemo>();
        ins.LoadAllAssetsAsync<ValueTypeBindingDemo>();
        ins.LoadAllAssetsAsync<CameraManager>();
        ins.LoadAllAssetsAsync<_Scheduler>();
        ins.LoadAllAssetsAsync<FeatureSwitch>();
        ins.LoadAllAssetsAsync<_LoadingProfiler>();
        ins.LoadAllAssetsAsync<QuickLocalize>();
        ins.LoadAllAssetsAsync<_JDHttp>();
        ins.LoadAllAssetsAsync<_JDSocketManager>();
        ins.LoadAllAssetsAsync<_NetworkLoading>();
        ins.LoadAllAssetsAsync<_TouchBlockLayer>();
        ins.LoadAllAssetsAsync<LocalAccount>();
        ins.LoadAllAssetsAsync<SDKInterface>();
        ins.LoadAllAssetsAsync<CameraAdapt>();
        ins.LoadAllAssetsAsync<ContinuousSlider>();
        // This entry is written under the UnityEngine.UI namespace but sits among the types
        // without a namespace. Only its fully qualified name matters here, and it must resolve for
        // the call to compile.
        ins.LoadAllAssetsAsync<UnityEngine.UI.EmptyButton>();
        ins.LoadAllAssetsAsync<InputFieldLimit>();
        ins.LoadAllAssetsAsync<JDCanvasScaler>();
        ins.LoadAllAssetsAsync<Text4Coord>();
        ins.LoadAllAssetsAsync<TextUnderLine>();
        ins.LoadAllAssetsAsync<UIPolygon>();
        ins.LoadAllAssetsAsync<CameraRotateRound>();
        ins.LoadAllAssetsAsync<_AlertError>();
        ins.LoadAllAssetsAsync<_AlertLoading>();
        ins.LoadAllAssetsAsync<_AlertOk>();
        ins.LoadAllAssetsAsync<_AlertYesNo>();
        ins.LoadAllAssetsAsync<_AlertYesNoWithPrompt>();
        ins.LoadAllAssetsAsync<_FpsCounter>();
        ins.LoadAllAssetsAsync<_Hint>();
        ins.LoadAllAssetsAsync<_HintOld>();
        ins.LoadAllAssetsAsync<_ListItem>();
        ins.LoadAllAssetsAsync<_ListView>();
        ins.LoadAllAssetsAsync<TestTemplate>();
    }

}
