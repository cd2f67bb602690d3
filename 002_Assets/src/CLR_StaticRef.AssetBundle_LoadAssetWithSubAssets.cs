/// <summary>
/// CLR重定向生成的静态引用类
/// </summary>
partial class CLR_StaticRef
{
	/// <summary>
	/// Calls the generic AssetBundle.LoadAssetWithSubAssets&lt;T&gt; on the bundle passed in as
	/// ins, once for each of a long run of type arguments: engine types, UI types, and then the
	/// program's own types. Every call passes string.Empty and drops the returned array, so nothing
	/// loaded is kept; what remains in the compiled method is one reference to each closed
	/// instantiation LoadAssetWithSubAssets&lt;T&gt;. The calls share no state and pass nothing
	/// between them; each depends only on ins and its own type argument, so their order has no
	/// effect on what is referenced.
	/// </summary>
	public static void Method_AssetBundle_LoadAssetWithSubAssets(UnityEngine.AssetBundle ins,string arg_0)
	{
		// Each line closes the generic method over one more type, and the compiler checks every
		// argument against the method's constraint that T derive from UnityEngine.Object. A plain
		// C# class or struct added to this list fails to build. If ins is null when the method
		// runs, this first call throws NullReferenceException and none of the later lines execute.
		ins.LoadAssetWithSubAssets<UnityEngine.AssetBundle>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.AssetBundleManifest>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.ScriptableObject>(string.Empty);
		// Behaviour is a base class, and Component a few lines down is another. Closing the method
		// over a base type gives a different constructed method than closing it over a derived
		// type, so LoadAssetWithSubAssets<Behaviour> does not stand in for
		// LoadAssetWithSubAssets<Camera>. Both lines are needed if both instantiations are to be
		// referenced.
		ins.LoadAssetWithSubAssets<UnityEngine.Behaviour>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.BillboardAsset>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.BillboardRenderer>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Camera>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Component>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.ComputeShader>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.FlareLayer>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.GameObject>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.OcclusionArea>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.OcclusionPortal>(string.Empty);
		// Settings types such as RenderSettings and QualitySettings sit among the components. The
		// compiler applies only the UnityEngine.Object constraint to these lines, so whether a
		// bundle could hold an asset of the type plays no part in whether the line builds.
		ins.LoadAssetWithSubAssets<UnityEngine.RenderSettings>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.QualitySettings>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.MeshFilter>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.SkinnedMeshRenderer>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Flare>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.LensFlare>(string.Empty);
		// Renderer here and MeshRenderer further down produce two separate constructed methods,
		// LoadAssetWithSubAssets<Renderer> and LoadAssetWithSubAssets<MeshRenderer>, even though
		// one type derives from the other. Removing either line drops only that one reference.
		ins.LoadAssetWithSubAssets<UnityEngine.Renderer>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Projector>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Skybox>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.TrailRenderer>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.LineRenderer>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.LightProbes>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.LightmapSettings>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.MeshRenderer>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.GUIElement>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.GUITexture>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.GUILayer>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Light>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.LightProbeGroup>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.LightProbeProxyVolume>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.LODGroup>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Mesh>(string.Empty);
		// MonoBehaviour is listed in its own right. The program's own types further down still get
		// one line each, because a base-type entry does not name any derived type's instantiation.
		ins.LoadAssetWithSubAssets<UnityEngine.MonoBehaviour>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Motion>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.NetworkView>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.RectTransform>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.ReflectionProbe>(string.Empty);
		// Types outside the UnityEngine namespace itself are written fully qualified, as with
		// UnityEngine.Rendering.GraphicsSettings here. This file has no using directives, so a
		// shortened name would not resolve. The same applies to the AI, Audio, Networking,
		// EventSystems and UI entries below.
		ins.LoadAssetWithSubAssets<UnityEngine.Rendering.GraphicsSettings>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Shader>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Material>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.ShaderVariantCollection>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Sprite>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.SpriteRenderer>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.ProceduralMaterial>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.ProceduralTexture>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.TextAsset>(string.Empty);
		// Texture comes first, followed by the texture subclasses through RenderTexture. As with
		// the other base types, each subclass needs its own line to be referenced.
		ins.LoadAssetWithSubAssets<UnityEngine.Texture>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Texture2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Cubemap>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Texture3D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Texture2DArray>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.CubemapArray>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.SparseTexture>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.RenderTexture>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Transform>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.WindZone>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.ParticleSystem>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.ParticleSystemRenderer>(string.Empty);
		// From here to WheelCollider the list covers 3D and 2D physics components, joints,
		// effectors and physics materials. Base entries such as Joint, Collider, Joint2D,
		// Collider2D and Effector2D sit next to their subclasses, and each counts as a separate
		// instantiation.
		ins.LoadAssetWithSubAssets<UnityEngine.Rigidbody>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Joint>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.HingeJoint>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.SpringJoint>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.FixedJoint>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.CharacterJoint>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.ConfigurableJoint>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.ConstantForce>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Collider>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.BoxCollider>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.SphereCollider>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.MeshCollider>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.CapsuleCollider>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.PhysicMaterial>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.CharacterController>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.CircleCollider2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.BoxCollider2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Joint2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.AreaEffector2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.PlatformEffector2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Rigidbody2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Collider2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.EdgeCollider2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.CapsuleCollider2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.PolygonCollider2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.AnchoredJoint2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.SpringJoint2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.DistanceJoint2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.FrictionJoint2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.HingeJoint2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.RelativeJoint2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.SliderJoint2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.TargetJoint2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.FixedJoint2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.WheelJoint2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.PhysicsMaterial2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.PhysicsUpdateBehaviour2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.ConstantForce2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Effector2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.BuoyancyEffector2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.PointEffector2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.SurfaceEffector2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.WheelCollider>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Cloth>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.AI.NavMeshAgent>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.AI.NavMeshObstacle>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.AI.OffMeshLink>(string.Empty);
		// The audio entries start here. If any type name in this file matches no type visible to
		// the compiler, the whole file fails to compile, not just that line. When a type argument
		// is taken out of the engine, its line here has to be removed before anything else in the
		// file builds.
		ins.LoadAssetWithSubAssets<UnityEngine.AudioClip>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.AudioListener>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.AudioSource>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.AudioReverbZone>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.AudioLowPassFilter>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.AudioHighPassFilter>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.AudioDistortionFilter>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.AudioEchoFilter>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.AudioChorusFilter>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.AudioReverbFilter>(string.Empty);
		// The three mixer types are named through UnityEngine.Audio. Dropping that qualifier would
		// leave names that this file cannot resolve.
		ins.LoadAssetWithSubAssets<UnityEngine.Audio.AudioMixer>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Audio.AudioMixerSnapshot>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Audio.AudioMixerGroup>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.WebCamTexture>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.AnimatorOverrideController>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.AnimationClip>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Animation>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Animator>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.RuntimeAnimatorController>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Avatar>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.TerrainData>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Terrain>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Tree>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.GUIText>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.TextMesh>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Font>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.Canvas>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.CanvasGroup>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.CanvasRenderer>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.TerrainCollider>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.GUISkin>(string.Empty);
		// This networking entry is reached through its full nested namespace path. The qualifier
		// has to match exactly, segment by segment, for the line to compile.
		ins.LoadAssetWithSubAssets<UnityEngine.Networking.Match.NetworkMatch>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.StateMachineBehaviour>(string.Empty);
		// The event-system entries list base input modules and raycasters followed by their
		// concrete subclasses. This follows the same base-plus-derived pattern as the engine
		// sections above.
		ins.LoadAssetWithSubAssets<UnityEngine.EventSystems.EventSystem>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.EventSystems.EventTrigger>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.EventSystems.UIBehaviour>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.EventSystems.BaseInput>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.EventSystems.BaseInputModule>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.EventSystems.PointerInputModule>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.EventSystems.StandaloneInputModule>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.EventSystems.BaseRaycaster>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.EventSystems.Physics2DRaycaster>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.EventSystems.PhysicsRaycaster>(string.Empty);
		// The UI entries run from controls through layout groups to mesh effects.
		// HorizontalOrVerticalLayoutGroup, LayoutGroup and BaseMeshEffect are listed alongside
		// their subclasses, each on its own line.
		ins.LoadAssetWithSubAssets<UnityEngine.UI.Button>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.Dropdown>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.Graphic>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.GraphicRaycaster>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.Image>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.InputField>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.Mask>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.MaskableGraphic>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.RawImage>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.RectMask2D>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.Scrollbar>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.ScrollRect>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.Selectable>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.Slider>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.Text>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.Toggle>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.ToggleGroup>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.AspectRatioFitter>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.CanvasScaler>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.ContentSizeFitter>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.GridLayoutGroup>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.HorizontalLayoutGroup>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.LayoutElement>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.LayoutGroup>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.VerticalLayoutGroup>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.BaseMeshEffect>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.Outline>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.PositionAsUV1>(string.Empty);
		ins.LoadAssetWithSubAssets<UnityEngine.UI.Shadow>(string.Empty);
		// From here on the type arguments are unqualified names or names in namespaces outside
		// UnityEngine. The file declares no namespace, so CLR_StaticRef sits in the global
		// namespace, and with no using directives an unqualified name here resolves only to a
		// global-namespace type. Moving such a type into a namespace or renaming it breaks this
		// line until the name here is changed to match.
		ins.LoadAssetWithSubAssets<BuglyInit>(string.Empty);
		ins.LoadAssetWithSubAssets<EZCameraShake.CameraShaker>(string.Empty);
		// The two CoroutineManager entries share a simple name but sit in different namespaces, so
		// they are two distinct type arguments. An unqualified CoroutineManager would not resolve
		// to either of them.
		ins.LoadAssetWithSubAssets<I2.CoroutineManager>(string.Empty);
		ins.LoadAssetWithSubAssets<I2.Loc.CoroutineManager>(string.Empty);
		ins.LoadAssetWithSubAssets<I2.Loc.LanguageSource>(string.Empty);
		ins.LoadAssetWithSubAssets<I2.Loc.Localize>(string.Empty);
		ins.LoadAssetWithSubAssets<I2.Loc.LocalizeDropdown>(string.Empty);
		ins.LoadAssetWithSubAssets<I2.Loc.AutoChangeCultureInfo>(string.Empty);
		ins.LoadAssetWithSubAssets<I2.Loc.LocalizationParamsManager>(string.Empty);
		ins.LoadAssetWithSubAssets<I2.Loc.RegisterGlobalParameters>(string.Empty);
		ins.LoadAssetWithSubAssets<I2.Loc.ResourceManager>(string.Empty);
		ins.LoadAssetWithSubAssets<I2.Loc.SetLanguage>(string.Empty);
		// The program's own component and script types begin here. Each one must still derive from
		// UnityEngine.Object, directly or through an engine base class, to satisfy the method's
		// constraint.
		ins.LoadAssetWithSubAssets<AudioManager>(string.Empty);
		ins.LoadAssetWithSubAssets<SoundTrigger>(string.Empty);
		ins.LoadAssetWithSubAssets<WeaponController>(string.Empty);
		ins.LoadAssetWithSubAssets<_BattleEffectSystem>(string.Empty);
		ins.LoadAssetWithSubAssets<_BattlePreload>(string.Empty);
		ins.LoadAssetWithSubAssets<_BattleShipUi>(string.Empty);
		ins.LoadAssetWithSubAssets<BlurBg>(string.Empty);
		ins.LoadAssetWithSubAssets<BlurEffect>(string.Empty);
		ins.LoadAssetWithSubAssets<ObjectGroup>(string.Empty);
		ins.LoadAssetWithSubAssets<_AssetsManager>(string.Empty);
		ins.LoadAssetWithSubAssets<__Game__>(string.Empty);
		ins.LoadAssetWithSubAssets<_ChangePlayerImg>(string.Empty);
		ins.LoadAssetWithSubAssets<_Login>(string.Empty);
		ins.LoadAssetWithSubAssets<_LoginBg>(string.Empty);
		ins.LoadAssetWithSubAssets<_LoginLogo>(string.Empty);
		ins.LoadAssetWithSubAssets<_Notice>(string.Empty);
		ins.LoadAssetWithSubAssets<_OpDirector>(string.Empty);
		ins.LoadAssetWithSubAssets<_ServerListItem>(string.Empty);
		ins.LoadAssetWithSubAssets<_ServerNotice>(string.Empty);
		ins.LoadAssetWithSubAssets<_StartAnimation>(string.Empty);
		ins.LoadAssetWithSubAssets<_SwitchServerList>(string.Empty);
		ins.LoadAssetWithSubAssets<AlwaysLookAtNextPosition>(string.Empty);
		ins.LoadAssetWithSubAssets<CameraShakerController>(string.Empty);
		ins.LoadAssetWithSubAssets<Delay>(string.Empty);
		ins.LoadAssetWithSubAssets<DelayDestroy>(string.Empty);
		ins.LoadAssetWithSubAssets<EffectOrderUtil>(string.Empty);
		ins.LoadAssetWithSubAssets<EffectTextGradient>(string.Empty);
		ins.LoadAssetWithSubAssets<ModelAlpha>(string.Empty);
		ins.LoadAssetWithSubAssets<MovingTracker>(string.Empty);
		ins.LoadAssetWithSubAssets<Orbit2D>(string.Empty);
		ins.LoadAssetWithSubAssets<PrefabLightmapData>(string.Empty);
		ins.LoadAssetWithSubAssets<ShipDie>(string.Empty);
		ins.LoadAssetWithSubAssets<StarFlickering_world>(string.Empty);
		ins.LoadAssetWithSubAssets<TouchRotateModel>(string.Empty);
		ins.LoadAssetWithSubAssets<UIDepth>(string.Empty);
		ins.LoadAssetWithSubAssets<_AnimationRandomDelay>(string.Empty);
		ins.LoadAssetWithSubAssets<_AnimatorContinueOnEnable>(string.Empty);
		ins.LoadAssetWithSubAssets<_BillBoard>(string.Empty);
		ins.LoadAssetWithSubAssets<_BillBoard_UpdatePerFrame>(string.Empty);
		ins.LoadAssetWithSubAssets<_CameraMove>(string.Empty);
		ins.LoadAssetWithSubAssets<_CameraMove_Galaxy>(string.Empty);
		ins.LoadAssetWithSubAssets<_ItemVisibleSetting>(string.Empty);
		ins.LoadAssetWithSubAssets<_WorldTouchPanel>(string.Empty);
		ins.LoadAssetWithSubAssets<TimeManager>(string.Empty);
		ins.LoadAssetWithSubAssets<TouchDrag>(string.Empty);
		ins.LoadAssetWithSubAssets<UpdateManager>(string.Empty);
		ins.LoadAssetWithSubAssets<_CityTouchMove>(string.Empty);
		ins.LoadAssetWithSubAssets<_Downloader>(string.Empty);
		ins.LoadAssetWithSubAssets<_ModelClickable>(string.Empty);
		ins.LoadAssetWithSubAssets<_SubTitle>(string.Empty);
		ins.LoadAssetWithSubAssets<CameraToSpaceScroll>(string.Empty);
		ins.LoadAssetWithSubAssets<_LightPotRunner>(string.Empty);
		ins.LoadAssetWithSubAssets<_PirateAnim>(string.Empty);
		// _TextCountNum and _TextCountNumber are different names and so different types, each with
		// its own instantiation. A line that exactly repeated an earlier type would still compile,
		// but it would only add another call to an instantiation already referenced.
		ins.LoadAssetWithSubAssets<_TextCountNum>(string.Empty);
		ins.LoadAssetWithSubAssets<_TextCountNumber>(string.Empty);
		ins.LoadAssetWithSubAssets<_TextCountTime>(string.Empty);
		ins.LoadAssetWithSubAssets<SetGridVisible>(string.Empty);
		ins.LoadAssetWithSubAssets<ImageShine>(string.Empty);
		ins.LoadAssetWithSubAssets<_SBG_broadcast>(string.Empty);
		ins.LoadAssetWithSubAssets<_SBG_fleetShip>(string.Empty);
		ins.LoadAssetWithSubAssets<_SBG_joinPanel>(string.Empty);
		ins.LoadAssetWithSubAssets<_SBG_planetPanel>(string.Empty);
		ins.LoadAssetWithSubAssets<_SpaceBattleGuide>(string.Empty);
		ins.LoadAssetWithSubAssets<_AreaBoard>(string.Empty);
		ins.LoadAssetWithSubAssets<_BaseWarpEffectControl>(string.Empty);
		ins.LoadAssetWithSubAssets<_FleetLine>(string.Empty);
		ins.LoadAssetWithSubAssets<_GalaxyRotate>(string.Empty);
		ins.LoadAssetWithSubAssets<_Galaxy_NameTag>(string.Empty);
		ins.LoadAssetWithSubAssets<_SpaceScroll>(string.Empty);
		ins.LoadAssetWithSubAssets<_WorldMeteor>(string.Empty);
		// This run of entries is written the same way as the rest. Each type named here has to
		// exist in the build and derive from UnityEngine.Object, or the file stops compiling.
		ins.LoadAssetWithSubAssets<HelloWorld>(string.Empty);
		ins.LoadAssetWithSubAssets<Invocation>(string.Empty);
		ins.LoadAssetWithSubAssets<DelegateDemo>(string.Empty);
		ins.LoadAssetWithSubAssets<Inheritance>(string.Empty);
		ins.LoadAssetWithSubAssets<CLRRedirectionDemo>(string.Empty);
		ins.LoadAssetWithSubAssets<CoroutineDemo>(string.Empty);
		// Adaptor is reached through the qualifier MonoBehaviourAdapter. The line compiles only
		// while that path still leads to the type and the type still meets the UnityEngine.Object
		// constraint.
		ins.LoadAssetWithSubAssets<MonoBehaviourAdapter.Adaptor>(string.Empty);
		ins.LoadAssetWithSubAssets<MonoBehaviourDemo>(string.Empty);
		ins.LoadAssetWithSubAssets<ReflectionDemo>(string.Empty);
		ins.LoadAssetWithSubAssets<LitJsonDemo>(string.Empty);
		ins.LoadAssetWithSubAssets<ValueTypeBindingDemo>(string.Empty);
		ins.LoadAssetWithSubAssets<CameraManager>(string.Empty);
		ins.LoadAssetWithSubAssets<_Scheduler>(string.Empty);
		ins.LoadAssetWithSubAssets<FeatureSwitch>(string.Empty);
		ins.LoadAssetWithSubAssets<_LoadingProfiler>(string.Empty);
		ins.LoadAssetWithSubAssets<QuickLocalize>(string.Empty);
		ins.LoadAssetWithSubAssets<_JDHttp>(string.Empty);
		ins.LoadAssetWithSubAssets<_JDSocketManager>(string.Empty);
		ins.LoadAssetWithSubAssets<_NetworkLoading>(string.Empty);
		ins.LoadAssetWithSubAssets<_TouchBlockLayer>(string.Empty);
		ins.LoadAssetWithSubAssets<LocalAccount>(string.Empty);
		ins.LoadAssetWithSubAssets<SDKInterface>(string.Empty);
		ins.LoadAssetWithSubAssets<CameraAdapt>(string.Empty);
		ins.LoadAssetWithSubAssets<ContinuousSlider>(string.Empty);
		// This entry carries the UnityEngine.UI qualifier but sits between unqualified entries
		// rather than with the UnityEngine.UI block above. Its position makes no difference, since
		// the calls are independent; only the qualified name has to match where the type is
		// declared.
		ins.LoadAssetWithSubAssets<UnityEngine.UI.EmptyButton>(string.Empty);
		ins.LoadAssetWithSubAssets<InputFieldLimit>(string.Empty);
		ins.LoadAssetWithSubAssets<JDCanvasScaler>(string.Empty);
		ins.LoadAssetWithSubAssets<Text4Coord>(string.Empty);
		ins.LoadAssetWithSubAssets<TextUnderLine>(string.Empty);
		ins.LoadAssetWithSubAssets<UIPolygon>(string.Empty);
		ins.LoadAssetWithSubAssets<CameraRotateRound>(string.Empty);
		// The alert types follow the same rule as every other entry. Each needs to exist under
		// exactly this name, in the global namespace, for the line to build.
		ins.LoadAssetWithSubAssets<_AlertError>(string.Empty);
		ins.LoadAssetWithSubAssets<_AlertLoading>(string.Empty);
		ins.LoadAssetWithSubAssets<_AlertOk>(string.Empty);
		ins.LoadAssetWithSubAssets<_AlertYesNo>(string.Empty);
		ins.LoadAssetWithSubAssets<_AlertYesNoWithPrompt>(string.Empty);
		ins.LoadAssetWithSubAssets<_FpsCounter>(string.Empty);
		ins.LoadAssetWithSubAssets<_Hint>(string.Empty);
		ins.LoadAssetWithSubAssets<_HintOld>(string.Empty);
		ins.LoadAssetWithSubAssets<_ListItem>(string.Empty);
		ins.LoadAssetWithSubAssets<_ListView>(string.Empty);
		// The method ends after this call, and only the lines present determine which
		// instantiations are referenced. A type left out of the list has no reference from this
		// method. A line naming a type that no longer exists breaks the build, so removals
		// elsewhere in the program have to be mirrored here.
		ins.LoadAssetWithSubAssets<TestTemplate>(string.Empty);
	}
}
