using UnityEngine;

internal partial class CLR_StaticRef {
    /// <summary>
    /// Every line below is an instance call on ins, so a null ins throws NullReferenceException at
    /// the first call (the AssetBundle entry) and no later request starts. The method returns
    /// nothing and keeps no request, so a caller cannot wait on, cancel or read any of these loads
    /// through this method. A caller that needs a result must make its own call on the bundle.
    /// </summary>
    public static void Method_AssetBundle_LoadAssetWithSubAssetsAsync(AssetBundle ins, string arg_0) {
        // The generic overload requires T to derive from UnityEngine.Object, so any type added to
        // this list must meet that constraint or the file no longer compiles. The same
        // string.Empty argument is reused on every line, so the only thing that varies between
        // entries is the type argument.
        ins.LoadAssetWithSubAssetsAsync<AssetBundle>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<AssetBundleManifest>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<ScriptableObject>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Behaviour>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<BillboardAsset>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<BillboardRenderer>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Camera>(string.Empty);
        // Base classes appear as their own entries: Component here, and later Behaviour, Renderer,
        // Collider, Joint and MonoBehaviour. In C# each type argument gives a distinct closed
        // generic method. Listing a base type therefore does not stand in for its subclasses.
        // Deleting a derived type's line removes that closed form from this method even while its
        // base stays listed.
        ins.LoadAssetWithSubAssetsAsync<Component>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<ComputeShader>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<FlareLayer>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<GameObject>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<OcclusionArea>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<OcclusionPortal>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<RenderSettings>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<QualitySettings>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<MeshFilter>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<SkinnedMeshRenderer>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Flare>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<LensFlare>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Renderer>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Projector>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Skybox>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<TrailRenderer>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<LineRenderer>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<LightProbes>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<LightmapSettings>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<MeshRenderer>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<GUIElement>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<GUITexture>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<GUILayer>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Light>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<LightProbeGroup>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<LightProbeProxyVolume>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<LODGroup>(string.Empty);
        // Count rule for maintainers: each line starts exactly one request, so adding a line
        // raises the per-call total from 305 to 306. Listing the same type twice would start two
        // requests for it and would not be rejected by the compiler.
        ins.LoadAssetWithSubAssetsAsync<Mesh>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<MonoBehaviour>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Motion>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<NetworkView>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<RectTransform>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<ReflectionProbe>(string.Empty);
        // UnityEngine is the only imported namespace, so types outside it are written fully
        // qualified. Examples are UnityEngine.Rendering here and, further down, UnityEngine.AI,
        // UnityEngine.Audio, UnityEngine.Networking.Match, UnityEngine.EventSystems,
        // UnityEngine.UI and I2.Loc. A new entry from another namespace needs the same
        // qualification or an added using directive.
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.Rendering.GraphicsSettings>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Shader>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Material>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<ShaderVariantCollection>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Sprite>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<SpriteRenderer>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<ProceduralMaterial>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<ProceduralTexture>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<TextAsset>(string.Empty);
        // No line depends on an earlier one, since each call only starts its own request. Entries
        // can be regrouped, as here with Texture followed by its texture kinds, without changing
        // which requests start. Regrouping changes only the order in which the bundle receives
        // them.
        ins.LoadAssetWithSubAssetsAsync<Texture>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Texture2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Cubemap>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Texture3D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Texture2DArray>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<CubemapArray>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<SparseTexture>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<RenderTexture>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Transform>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<WindZone>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<ParticleSystem>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<ParticleSystemRenderer>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Rigidbody>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Joint>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<HingeJoint>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<SpringJoint>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<FixedJoint>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<CharacterJoint>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<ConfigurableJoint>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<ConstantForce>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Collider>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<BoxCollider>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<SphereCollider>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<MeshCollider>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<CapsuleCollider>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<PhysicMaterial>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<CharacterController>(string.Empty);
        // The 2D physics block keeps the base-and-derived pattern. Joint2D, AnchoredJoint2D and
        // each concrete 2D joint take separate lines, as do Collider2D and Effector2D next to
        // their subclasses. Each one is its own closed form and its own request.
        ins.LoadAssetWithSubAssetsAsync<CircleCollider2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<BoxCollider2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Joint2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<AreaEffector2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<PlatformEffector2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Rigidbody2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Collider2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<EdgeCollider2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<CapsuleCollider2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<PolygonCollider2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<AnchoredJoint2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<SpringJoint2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<DistanceJoint2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<FrictionJoint2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<HingeJoint2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<RelativeJoint2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<SliderJoint2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<TargetJoint2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<FixedJoint2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<WheelJoint2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<PhysicsMaterial2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<PhysicsUpdateBehaviour2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<ConstantForce2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Effector2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<BuoyancyEffector2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<PointEffector2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<SurfaceEffector2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<WheelCollider>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Cloth>(string.Empty);
        // The navigation types live in UnityEngine.AI and are qualified here because only
        // UnityEngine is imported.
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.AI.NavMeshAgent>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.AI.NavMeshObstacle>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.AI.OffMeshLink>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<AudioClip>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<AudioListener>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<AudioSource>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<AudioReverbZone>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<AudioLowPassFilter>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<AudioHighPassFilter>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<AudioDistortionFilter>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<AudioEchoFilter>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<AudioChorusFilter>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<AudioReverbFilter>(string.Empty);
        // AudioMixer, AudioMixerSnapshot and AudioMixerGroup come from UnityEngine.Audio, so they
        // carry that prefix. The audio components and filters just above them are in UnityEngine
        // itself and need none.
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.Audio.AudioMixer>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.Audio.AudioMixerSnapshot>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.Audio.AudioMixerGroup>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<WebCamTexture>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<AnimatorOverrideController>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<AnimationClip>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Animation>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Animator>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<RuntimeAnimatorController>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Avatar>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<TerrainData>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Terrain>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Tree>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<GUIText>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<TextMesh>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Font>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Canvas>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<CanvasGroup>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<CanvasRenderer>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<TerrainCollider>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<GUISkin>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.Networking.Match.NetworkMatch>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<StateMachineBehaviour>(string.Empty);
        // The event-system block lists base types such as UIBehaviour, BaseInputModule and
        // BaseRaycaster beside their subclasses. Each is written in full under
        // UnityEngine.EventSystems, so every entry stays a separate closed form.
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.EventSystems.EventSystem>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.EventSystems.EventTrigger>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.EventSystems.UIBehaviour>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.EventSystems.BaseInput>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.EventSystems.BaseInputModule>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.EventSystems.PointerInputModule>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.EventSystems.StandaloneInputModule>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.EventSystems.BaseRaycaster>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.EventSystems.Physics2DRaycaster>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.EventSystems.PhysicsRaycaster>(string.Empty);
        // UI controls, layout groups and mesh effects follow, all qualified with UnityEngine.UI.
        // Abstract bases such as Graphic, MaskableGraphic, Selectable, LayoutGroup and
        // BaseMeshEffect are valid type arguments as long as they derive from UnityEngine.Object.
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Button>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Dropdown>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Graphic>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.GraphicRaycaster>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Image>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.InputField>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Mask>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.MaskableGraphic>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.RawImage>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.RectMask2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Scrollbar>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.ScrollRect>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Selectable>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Slider>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Text>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Toggle>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.ToggleGroup>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.AspectRatioFitter>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.CanvasScaler>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.ContentSizeFitter>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.GridLayoutGroup>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.HorizontalLayoutGroup>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.LayoutElement>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.LayoutGroup>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.VerticalLayoutGroup>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.BaseMeshEffect>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Outline>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.PositionAsUV1>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.Shadow>(string.Empty);
        // From here on the type arguments are project and third-party types rather than engine
        // types. Each still has to satisfy the UnityEngine.Object constraint. Each also has to
        // resolve from the global namespace or be written qualified, as EZCameraShake.CameraShaker
        // and the I2 entries are.
        ins.LoadAssetWithSubAssetsAsync<BuglyInit>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<EZCameraShake.CameraShaker>(string.Empty);
        // Two entries share the simple name CoroutineManager and differ only by namespace: I2 here
        // and I2.Loc on the next line. Both qualified names must stay as written, or one would
        // fail to resolve or collide with the other.
        ins.LoadAssetWithSubAssetsAsync<I2.CoroutineManager>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<I2.Loc.CoroutineManager>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<I2.Loc.LanguageSource>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<I2.Loc.Localize>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<I2.Loc.LocalizeDropdown>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<I2.Loc.AutoChangeCultureInfo>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<I2.Loc.LocalizationParamsManager>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<I2.Loc.RegisterGlobalParameters>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<I2.Loc.ResourceManager>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<I2.Loc.SetLanguage>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<AudioManager>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<SoundTrigger>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<WeaponController>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_BattleEffectSystem>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_BattlePreload>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_BattleShipUi>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<BlurBg>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<BlurEffect>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<ObjectGroup>(string.Empty);
        // Project types are taken exactly as named, including leading underscores such as
        // _AssetsManager and __Game__. Renaming one of these types requires the matching line here
        // to change, or the file stops compiling.
        ins.LoadAssetWithSubAssetsAsync<_AssetsManager>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<__Game__>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_ChangePlayerImg>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_Login>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_LoginBg>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_LoginLogo>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_Notice>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_OpDirector>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_ServerListItem>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_ServerNotice>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_StartAnimation>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_SwitchServerList>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<AlwaysLookAtNextPosition>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<CameraShakerController>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Delay>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<DelayDestroy>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<EffectOrderUtil>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<EffectTextGradient>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<ModelAlpha>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<MovingTracker>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Orbit2D>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<PrefabLightmapData>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<ShipDie>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<StarFlickering_world>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<TouchRotateModel>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UIDepth>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_AnimationRandomDelay>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_AnimatorContinueOnEnable>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_BillBoard>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_BillBoard_UpdatePerFrame>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_CameraMove>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_CameraMove_Galaxy>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_ItemVisibleSetting>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_WorldTouchPanel>(string.Empty);
        // TimeManager, TouchDrag and UpdateManager sit among the underscore-prefixed entries with
        // no effect on ordering rules. Every entry is an independent request started in the order
        // listed.
        ins.LoadAssetWithSubAssetsAsync<TimeManager>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<TouchDrag>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UpdateManager>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_CityTouchMove>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_Downloader>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_ModelClickable>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_SubTitle>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<CameraToSpaceScroll>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_LightPotRunner>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_PirateAnim>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_TextCountNum>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_TextCountNumber>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_TextCountTime>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<SetGridVisible>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<ImageShine>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_SBG_broadcast>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_SBG_fleetShip>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_SBG_joinPanel>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_SBG_planetPanel>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_SpaceBattleGuide>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_AreaBoard>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_BaseWarpEffectControl>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_FleetLine>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_GalaxyRotate>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_Galaxy_NameTag>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_SpaceScroll>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_WorldMeteor>(string.Empty);
        // The demo types from HelloWorld to ValueTypeBindingDemo are listed like any other entry.
        // Removing one removes only its request and its closed generic form in this method, and
        // leaves the neighbouring lines unaffected.
        ins.LoadAssetWithSubAssetsAsync<HelloWorld>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Invocation>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<DelegateDemo>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Inheritance>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<CLRRedirectionDemo>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<CoroutineDemo>(string.Empty);
        // MonoBehaviourAdapter.Adaptor is named through its qualified form. A change to where
        // Adaptor is declared must be reflected on this line for it to keep compiling.
        ins.LoadAssetWithSubAssetsAsync<MonoBehaviourAdapter.Adaptor>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<MonoBehaviourDemo>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<ReflectionDemo>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<LitJsonDemo>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<ValueTypeBindingDemo>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<CameraManager>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_Scheduler>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<FeatureSwitch>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_LoadingProfiler>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<QuickLocalize>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_JDHttp>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_JDSocketManager>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_NetworkLoading>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_TouchBlockLayer>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<LocalAccount>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<SDKInterface>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<CameraAdapt>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<ContinuousSlider>(string.Empty);
        // EmptyButton is written under UnityEngine.UI, unlike the project UI types around it such
        // as InputFieldLimit and JDCanvasScaler. It therefore resolves from that namespace, and
        // moving the type elsewhere means updating this line.
        ins.LoadAssetWithSubAssetsAsync<UnityEngine.UI.EmptyButton>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<InputFieldLimit>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<JDCanvasScaler>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<Text4Coord>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<TextUnderLine>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<UIPolygon>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<CameraRotateRound>(string.Empty);
        // The alert entries are each distinct types, one line per variant, so adding another
        // variant means adding its own line.
        ins.LoadAssetWithSubAssetsAsync<_AlertError>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_AlertLoading>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_AlertOk>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_AlertYesNo>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_AlertYesNoWithPrompt>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_FpsCounter>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_Hint>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_HintOld>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_ListItem>(string.Empty);
        ins.LoadAssetWithSubAssetsAsync<_ListView>(string.Empty);
        // TestTemplate is the last request started. Since the 305 calls run in sequence and
        // nothing catches exceptions, it begins only if every earlier call returned without
        // throwing.
        ins.LoadAssetWithSubAssetsAsync<TestTemplate>(string.Empty);
    }
}
