internal partial class CLR_StaticRef
{
    /// <summary>
    /// Calls the generic AssetBundle.LoadAsset on ins once for every type named in the body. Each
    /// call passes string.Empty as the asset name and drops the returned object, so the method
    /// returns nothing and keeps no state. The calls run strictly top to bottom, and none reads
    /// another's result, so their order carries no data between them. If ins is null, the first
    /// call throws NullReferenceException and no later line runs. Likewise, an exception from any
    /// one call skips every line after it.
    /// </summary>
    public static void Method_AssetBundle_LoadAsset(UnityEngine.AssetBundle ins, string arg_0)
    {
        // Each line names one closed generic method, LoadAsset<T>, and T must meet the method's
        // UnityEngine.Object constraint. A type that does not derive from UnityEngine.Object will
        // not compile on such a line. For example, LoadAsset<AssetBundle> here and
        // LoadAsset<AssetBundleManifest> on the next line are two distinct constructed methods,
        // and this body references both.
        ins.LoadAsset<UnityEngine.AssetBundle>(string.Empty);
        ins.LoadAsset<UnityEngine.AssetBundleManifest>(string.Empty);
        ins.LoadAsset<UnityEngine.ScriptableObject>(string.Empty);
        ins.LoadAsset<UnityEngine.Behaviour>(string.Empty);
        ins.LoadAsset<UnityEngine.BillboardAsset>(string.Empty);
        ins.LoadAsset<UnityEngine.BillboardRenderer>(string.Empty);
        ins.LoadAsset<UnityEngine.Camera>(string.Empty);
        // Base types and their subclasses each get their own line, as with Behaviour above and
        // Component here, and MonoBehaviour below. LoadAsset<Component> and
        // LoadAsset<MonoBehaviour> are different constructed methods, so naming a base type does
        // not bring in any of its subclasses. Any new derived type needs a line of its own.
        ins.LoadAsset<UnityEngine.Component>(string.Empty);
        ins.LoadAsset<UnityEngine.ComputeShader>(string.Empty);
        ins.LoadAsset<UnityEngine.FlareLayer>(string.Empty);
        // GameObject sits among component types. The constraint only asks for UnityEngine.Object,
        // so objects that are not components go through the same generic call in the same way.
        ins.LoadAsset<UnityEngine.GameObject>(string.Empty);
        ins.LoadAsset<UnityEngine.OcclusionArea>(string.Empty);
        ins.LoadAsset<UnityEngine.OcclusionPortal>(string.Empty);
        ins.LoadAsset<UnityEngine.RenderSettings>(string.Empty);
        ins.LoadAsset<UnityEngine.QualitySettings>(string.Empty);
        ins.LoadAsset<UnityEngine.MeshFilter>(string.Empty);
        ins.LoadAsset<UnityEngine.SkinnedMeshRenderer>(string.Empty);
        ins.LoadAsset<UnityEngine.Flare>(string.Empty);
        ins.LoadAsset<UnityEngine.LensFlare>(string.Empty);
        ins.LoadAsset<UnityEngine.Renderer>(string.Empty);
        ins.LoadAsset<UnityEngine.Projector>(string.Empty);
        ins.LoadAsset<UnityEngine.Skybox>(string.Empty);
        ins.LoadAsset<UnityEngine.TrailRenderer>(string.Empty);
        ins.LoadAsset<UnityEngine.LineRenderer>(string.Empty);
        ins.LoadAsset<UnityEngine.LightProbes>(string.Empty);
        ins.LoadAsset<UnityEngine.LightmapSettings>(string.Empty);
        ins.LoadAsset<UnityEngine.MeshRenderer>(string.Empty);
        ins.LoadAsset<UnityEngine.GUIElement>(string.Empty);
        ins.LoadAsset<UnityEngine.GUITexture>(string.Empty);
        ins.LoadAsset<UnityEngine.GUILayer>(string.Empty);
        ins.LoadAsset<UnityEngine.Light>(string.Empty);
        ins.LoadAsset<UnityEngine.LightProbeGroup>(string.Empty);
        ins.LoadAsset<UnityEngine.LightProbeProxyVolume>(string.Empty);
        ins.LoadAsset<UnityEngine.LODGroup>(string.Empty);
        // Asset types such as Mesh are mixed in with component types such as LODGroup and
        // MonoBehaviour. Grouping on this list has no effect on the result, because each line
        // stands alone.
        ins.LoadAsset<UnityEngine.Mesh>(string.Empty);
        ins.LoadAsset<UnityEngine.MonoBehaviour>(string.Empty);
        ins.LoadAsset<UnityEngine.Motion>(string.Empty);
        ins.LoadAsset<UnityEngine.NetworkView>(string.Empty);
        ins.LoadAsset<UnityEngine.RectTransform>(string.Empty);
        ins.LoadAsset<UnityEngine.ReflectionProbe>(string.Empty);
        // Types outside the bare UnityEngine namespace are written fully qualified, as
        // UnityEngine.Rendering here and UnityEngine.AI, UnityEngine.Audio and
        // UnityEngine.EventSystems below. Because of this, the file needs no using directives. If
        // one of these types sits in a different namespace than written, its line fails to resolve
        // and the whole file stops compiling.
        ins.LoadAsset<UnityEngine.Rendering.GraphicsSettings>(string.Empty);
        ins.LoadAsset<UnityEngine.Shader>(string.Empty);
        ins.LoadAsset<UnityEngine.Material>(string.Empty);
        ins.LoadAsset<UnityEngine.ShaderVariantCollection>(string.Empty);
        ins.LoadAsset<UnityEngine.Sprite>(string.Empty);
        ins.LoadAsset<UnityEngine.SpriteRenderer>(string.Empty);
        ins.LoadAsset<UnityEngine.ProceduralMaterial>(string.Empty);
        ins.LoadAsset<UnityEngine.ProceduralTexture>(string.Empty);
        ins.LoadAsset<UnityEngine.TextAsset>(string.Empty);
        // Texture and each subclass listed after it, down to RenderTexture, get their own line
        // under the one-line-per-type rule. The Texture line alone references only
        // LoadAsset<Texture>, never LoadAsset<Texture2D> or LoadAsset<Cubemap>.
        ins.LoadAsset<UnityEngine.Texture>(string.Empty);
        ins.LoadAsset<UnityEngine.Texture2D>(string.Empty);
        ins.LoadAsset<UnityEngine.Cubemap>(string.Empty);
        ins.LoadAsset<UnityEngine.Texture3D>(string.Empty);
        ins.LoadAsset<UnityEngine.Texture2DArray>(string.Empty);
        ins.LoadAsset<UnityEngine.CubemapArray>(string.Empty);
        ins.LoadAsset<UnityEngine.SparseTexture>(string.Empty);
        ins.LoadAsset<UnityEngine.RenderTexture>(string.Empty);
        ins.LoadAsset<UnityEngine.Transform>(string.Empty);
        ins.LoadAsset<UnityEngine.WindZone>(string.Empty);
        ins.LoadAsset<UnityEngine.ParticleSystem>(string.Empty);
        ins.LoadAsset<UnityEngine.ParticleSystemRenderer>(string.Empty);
        // 3D physics types begin here with Rigidbody, the Joint family and the Collider family.
        // Each family keeps its base type, such as Joint or Collider, as a separate entry next to
        // the concrete types.
        ins.LoadAsset<UnityEngine.Rigidbody>(string.Empty);
        ins.LoadAsset<UnityEngine.Joint>(string.Empty);
        ins.LoadAsset<UnityEngine.HingeJoint>(string.Empty);
        ins.LoadAsset<UnityEngine.SpringJoint>(string.Empty);
        ins.LoadAsset<UnityEngine.FixedJoint>(string.Empty);
        ins.LoadAsset<UnityEngine.CharacterJoint>(string.Empty);
        ins.LoadAsset<UnityEngine.ConfigurableJoint>(string.Empty);
        ins.LoadAsset<UnityEngine.ConstantForce>(string.Empty);
        ins.LoadAsset<UnityEngine.Collider>(string.Empty);
        ins.LoadAsset<UnityEngine.BoxCollider>(string.Empty);
        ins.LoadAsset<UnityEngine.SphereCollider>(string.Empty);
        ins.LoadAsset<UnityEngine.MeshCollider>(string.Empty);
        ins.LoadAsset<UnityEngine.CapsuleCollider>(string.Empty);
        ins.LoadAsset<UnityEngine.PhysicMaterial>(string.Empty);
        ins.LoadAsset<UnityEngine.CharacterController>(string.Empty);
        // 2D physics types follow the same layout as the 3D block above. Joint2D, AnchoredJoint2D,
        // Effector2D and Collider2D are listed beside their subclasses rather than in place of
        // them.
        ins.LoadAsset<UnityEngine.CircleCollider2D>(string.Empty);
        ins.LoadAsset<UnityEngine.BoxCollider2D>(string.Empty);
        ins.LoadAsset<UnityEngine.Joint2D>(string.Empty);
        ins.LoadAsset<UnityEngine.AreaEffector2D>(string.Empty);
        ins.LoadAsset<UnityEngine.PlatformEffector2D>(string.Empty);
        ins.LoadAsset<UnityEngine.Rigidbody2D>(string.Empty);
        ins.LoadAsset<UnityEngine.Collider2D>(string.Empty);
        ins.LoadAsset<UnityEngine.EdgeCollider2D>(string.Empty);
        ins.LoadAsset<UnityEngine.CapsuleCollider2D>(string.Empty);
        ins.LoadAsset<UnityEngine.PolygonCollider2D>(string.Empty);
        ins.LoadAsset<UnityEngine.AnchoredJoint2D>(string.Empty);
        ins.LoadAsset<UnityEngine.SpringJoint2D>(string.Empty);
        ins.LoadAsset<UnityEngine.DistanceJoint2D>(string.Empty);
        ins.LoadAsset<UnityEngine.FrictionJoint2D>(string.Empty);
        ins.LoadAsset<UnityEngine.HingeJoint2D>(string.Empty);
        ins.LoadAsset<UnityEngine.RelativeJoint2D>(string.Empty);
        ins.LoadAsset<UnityEngine.SliderJoint2D>(string.Empty);
        ins.LoadAsset<UnityEngine.TargetJoint2D>(string.Empty);
        ins.LoadAsset<UnityEngine.FixedJoint2D>(string.Empty);
        ins.LoadAsset<UnityEngine.WheelJoint2D>(string.Empty);
        ins.LoadAsset<UnityEngine.PhysicsMaterial2D>(string.Empty);
        ins.LoadAsset<UnityEngine.PhysicsUpdateBehaviour2D>(string.Empty);
        ins.LoadAsset<UnityEngine.ConstantForce2D>(string.Empty);
        ins.LoadAsset<UnityEngine.Effector2D>(string.Empty);
        ins.LoadAsset<UnityEngine.BuoyancyEffector2D>(string.Empty);
        ins.LoadAsset<UnityEngine.PointEffector2D>(string.Empty);
        ins.LoadAsset<UnityEngine.SurfaceEffector2D>(string.Empty);
        ins.LoadAsset<UnityEngine.WheelCollider>(string.Empty);
        ins.LoadAsset<UnityEngine.Cloth>(string.Empty);
        // The AI types are written with their UnityEngine.AI qualifier. Without a using directive,
        // the bare names NavMeshAgent, NavMeshObstacle and OffMeshLink would be looked up only in
        // the global namespace.
        ins.LoadAsset<UnityEngine.AI.NavMeshAgent>(string.Empty);
        ins.LoadAsset<UnityEngine.AI.NavMeshObstacle>(string.Empty);
        ins.LoadAsset<UnityEngine.AI.OffMeshLink>(string.Empty);
        ins.LoadAsset<UnityEngine.AudioClip>(string.Empty);
        ins.LoadAsset<UnityEngine.AudioListener>(string.Empty);
        ins.LoadAsset<UnityEngine.AudioSource>(string.Empty);
        ins.LoadAsset<UnityEngine.AudioReverbZone>(string.Empty);
        ins.LoadAsset<UnityEngine.AudioLowPassFilter>(string.Empty);
        ins.LoadAsset<UnityEngine.AudioHighPassFilter>(string.Empty);
        ins.LoadAsset<UnityEngine.AudioDistortionFilter>(string.Empty);
        ins.LoadAsset<UnityEngine.AudioEchoFilter>(string.Empty);
        ins.LoadAsset<UnityEngine.AudioChorusFilter>(string.Empty);
        ins.LoadAsset<UnityEngine.AudioReverbFilter>(string.Empty);
        // The mixer types live in UnityEngine.Audio, so they carry that qualifier even though the
        // filter components just above them are plain UnityEngine types.
        ins.LoadAsset<UnityEngine.Audio.AudioMixer>(string.Empty);
        ins.LoadAsset<UnityEngine.Audio.AudioMixerSnapshot>(string.Empty);
        ins.LoadAsset<UnityEngine.Audio.AudioMixerGroup>(string.Empty);
        ins.LoadAsset<UnityEngine.WebCamTexture>(string.Empty);
        // AnimatorOverrideController and RuntimeAnimatorController both appear, each as its own
        // constructed method, even though one is listed further down than the other.
        ins.LoadAsset<UnityEngine.AnimatorOverrideController>(string.Empty);
        ins.LoadAsset<UnityEngine.AnimationClip>(string.Empty);
        ins.LoadAsset<UnityEngine.Animation>(string.Empty);
        ins.LoadAsset<UnityEngine.Animator>(string.Empty);
        ins.LoadAsset<UnityEngine.RuntimeAnimatorController>(string.Empty);
        ins.LoadAsset<UnityEngine.Avatar>(string.Empty);
        ins.LoadAsset<UnityEngine.TerrainData>(string.Empty);
        ins.LoadAsset<UnityEngine.Terrain>(string.Empty);
        ins.LoadAsset<UnityEngine.Tree>(string.Empty);
        ins.LoadAsset<UnityEngine.GUIText>(string.Empty);
        ins.LoadAsset<UnityEngine.TextMesh>(string.Empty);
        ins.LoadAsset<UnityEngine.Font>(string.Empty);
        ins.LoadAsset<UnityEngine.Canvas>(string.Empty);
        ins.LoadAsset<UnityEngine.CanvasGroup>(string.Empty);
        ins.LoadAsset<UnityEngine.CanvasRenderer>(string.Empty);
        ins.LoadAsset<UnityEngine.TerrainCollider>(string.Empty);
        ins.LoadAsset<UnityEngine.GUISkin>(string.Empty);
        ins.LoadAsset<UnityEngine.Networking.Match.NetworkMatch>(string.Empty);
        ins.LoadAsset<UnityEngine.StateMachineBehaviour>(string.Empty);
        // Types from UnityEngine.EventSystems begin here. They include base classes such as
        // UIBehaviour, BaseInputModule and BaseRaycaster alongside their concrete subclasses, and
        // each is kept as a separate entry.
        ins.LoadAsset<UnityEngine.EventSystems.EventSystem>(string.Empty);
        ins.LoadAsset<UnityEngine.EventSystems.EventTrigger>(string.Empty);
        ins.LoadAsset<UnityEngine.EventSystems.UIBehaviour>(string.Empty);
        ins.LoadAsset<UnityEngine.EventSystems.BaseInput>(string.Empty);
        ins.LoadAsset<UnityEngine.EventSystems.BaseInputModule>(string.Empty);
        ins.LoadAsset<UnityEngine.EventSystems.PointerInputModule>(string.Empty);
        ins.LoadAsset<UnityEngine.EventSystems.StandaloneInputModule>(string.Empty);
        ins.LoadAsset<UnityEngine.EventSystems.BaseRaycaster>(string.Empty);
        ins.LoadAsset<UnityEngine.EventSystems.Physics2DRaycaster>(string.Empty);
        ins.LoadAsset<UnityEngine.EventSystems.PhysicsRaycaster>(string.Empty);
        // Types from UnityEngine.UI begin here. As elsewhere, abstract or base classes such as
        // Graphic, MaskableGraphic, Selectable, LayoutGroup and BaseMeshEffect sit next to the
        // concrete classes built on them.
        ins.LoadAsset<UnityEngine.UI.Button>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.Dropdown>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.Graphic>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.GraphicRaycaster>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.Image>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.InputField>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.Mask>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.MaskableGraphic>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.RawImage>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.RectMask2D>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.Scrollbar>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.ScrollRect>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.Selectable>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.Slider>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.Text>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.Toggle>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.ToggleGroup>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.AspectRatioFitter>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.CanvasScaler>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.ContentSizeFitter>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.GridLayoutGroup>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.HorizontalLayoutGroup>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.LayoutElement>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.LayoutGroup>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.VerticalLayoutGroup>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.BaseMeshEffect>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.Outline>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.PositionAsUV1>(string.Empty);
        ins.LoadAsset<UnityEngine.UI.Shadow>(string.Empty);
        // From here on, most type arguments have no namespace, or a namespace outside UnityEngine.
        // Each of these types must be accessible from this internal class and must derive from
        // UnityEngine.Object, or the whole file fails to compile. Renaming or removing any of
        // these types therefore requires changing or deleting its line here.
        ins.LoadAsset<BuglyInit>(string.Empty);
        ins.LoadAsset<EZCameraShake.CameraShaker>(string.Empty);
        // Both I2.CoroutineManager and I2.Loc.CoroutineManager appear, and only the namespace
        // tells these two lines apart. With no using directive in this file, an unqualified
        // CoroutineManager would be looked up in the global namespace rather than in I2 or I2.Loc.
        ins.LoadAsset<I2.CoroutineManager>(string.Empty);
        ins.LoadAsset<I2.Loc.CoroutineManager>(string.Empty);
        ins.LoadAsset<I2.Loc.LanguageSource>(string.Empty);
        ins.LoadAsset<I2.Loc.Localize>(string.Empty);
        ins.LoadAsset<I2.Loc.LocalizeDropdown>(string.Empty);
        ins.LoadAsset<I2.Loc.AutoChangeCultureInfo>(string.Empty);
        ins.LoadAsset<I2.Loc.LocalizationParamsManager>(string.Empty);
        ins.LoadAsset<I2.Loc.RegisterGlobalParameters>(string.Empty);
        ins.LoadAsset<I2.Loc.ResourceManager>(string.Empty);
        ins.LoadAsset<I2.Loc.SetLanguage>(string.Empty);
        // Unqualified names such as AudioManager resolve against the global namespace, since this
        // file imports nothing. A type declared inside a namespace must be written with that
        // namespace, as the I2 lines above are.
        ins.LoadAsset<AudioManager>(string.Empty);
        ins.LoadAsset<SoundTrigger>(string.Empty);
        ins.LoadAsset<WeaponController>(string.Empty);
        ins.LoadAsset<_BattleEffectSystem>(string.Empty);
        ins.LoadAsset<_BattlePreload>(string.Empty);
        ins.LoadAsset<_BattleShipUi>(string.Empty);
        ins.LoadAsset<BlurBg>(string.Empty);
        ins.LoadAsset<BlurEffect>(string.Empty);
        ins.LoadAsset<ObjectGroup>(string.Empty);
        // _AssetsManager and __Game__ are taken exactly as spelled, underscores included.
        // Identifiers are case- and character-exact, so any change to the declared name must be
        // copied here.
        ins.LoadAsset<_AssetsManager>(string.Empty);
        ins.LoadAsset<__Game__>(string.Empty);
        ins.LoadAsset<_ChangePlayerImg>(string.Empty);
        ins.LoadAsset<_Login>(string.Empty);
        ins.LoadAsset<_LoginBg>(string.Empty);
        ins.LoadAsset<_LoginLogo>(string.Empty);
        ins.LoadAsset<_Notice>(string.Empty);
        ins.LoadAsset<_OpDirector>(string.Empty);
        ins.LoadAsset<_ServerListItem>(string.Empty);
        ins.LoadAsset<_ServerNotice>(string.Empty);
        ins.LoadAsset<_StartAnimation>(string.Empty);
        ins.LoadAsset<_SwitchServerList>(string.Empty);
        ins.LoadAsset<AlwaysLookAtNextPosition>(string.Empty);
        ins.LoadAsset<CameraShakerController>(string.Empty);
        ins.LoadAsset<Delay>(string.Empty);
        ins.LoadAsset<DelayDestroy>(string.Empty);
        ins.LoadAsset<EffectOrderUtil>(string.Empty);
        ins.LoadAsset<EffectTextGradient>(string.Empty);
        ins.LoadAsset<ModelAlpha>(string.Empty);
        ins.LoadAsset<MovingTracker>(string.Empty);
        ins.LoadAsset<Orbit2D>(string.Empty);
        ins.LoadAsset<PrefabLightmapData>(string.Empty);
        ins.LoadAsset<ShipDie>(string.Empty);
        ins.LoadAsset<StarFlickering_world>(string.Empty);
        ins.LoadAsset<TouchRotateModel>(string.Empty);
        ins.LoadAsset<UIDepth>(string.Empty);
        ins.LoadAsset<_AnimationRandomDelay>(string.Empty);
        ins.LoadAsset<_AnimatorContinueOnEnable>(string.Empty);
        // Names that differ only slightly are separate types and separate constructed methods.
        // Examples are _BillBoard and _BillBoard_UpdatePerFrame here, and _TextCountNum and
        // _TextCountNumber below. Neither line of such a pair can be dropped as a duplicate of the
        // other.
        ins.LoadAsset<_BillBoard>(string.Empty);
        ins.LoadAsset<_BillBoard_UpdatePerFrame>(string.Empty);
        ins.LoadAsset<_CameraMove>(string.Empty);
        ins.LoadAsset<_CameraMove_Galaxy>(string.Empty);
        ins.LoadAsset<_ItemVisibleSetting>(string.Empty);
        ins.LoadAsset<_WorldTouchPanel>(string.Empty);
        ins.LoadAsset<TimeManager>(string.Empty);
        ins.LoadAsset<TouchDrag>(string.Empty);
        ins.LoadAsset<UpdateManager>(string.Empty);
        ins.LoadAsset<_CityTouchMove>(string.Empty);
        ins.LoadAsset<_Downloader>(string.Empty);
        ins.LoadAsset<_ModelClickable>(string.Empty);
        ins.LoadAsset<_SubTitle>(string.Empty);
        ins.LoadAsset<CameraToSpaceScroll>(string.Empty);
        ins.LoadAsset<_LightPotRunner>(string.Empty);
        ins.LoadAsset<_PirateAnim>(string.Empty);
        ins.LoadAsset<_TextCountNum>(string.Empty);
        ins.LoadAsset<_TextCountNumber>(string.Empty);
        ins.LoadAsset<_TextCountTime>(string.Empty);
        ins.LoadAsset<SetGridVisible>(string.Empty);
        ins.LoadAsset<ImageShine>(string.Empty);
        ins.LoadAsset<_SBG_broadcast>(string.Empty);
        ins.LoadAsset<_SBG_fleetShip>(string.Empty);
        ins.LoadAsset<_SBG_joinPanel>(string.Empty);
        ins.LoadAsset<_SBG_planetPanel>(string.Empty);
        ins.LoadAsset<_SpaceBattleGuide>(string.Empty);
        ins.LoadAsset<_AreaBoard>(string.Empty);
        ins.LoadAsset<_BaseWarpEffectControl>(string.Empty);
        ins.LoadAsset<_FleetLine>(string.Empty);
        ins.LoadAsset<_GalaxyRotate>(string.Empty);
        ins.LoadAsset<_Galaxy_NameTag>(string.Empty);
        ins.LoadAsset<_SpaceScroll>(string.Empty);
        ins.LoadAsset<_WorldMeteor>(string.Empty);
        // HelloWorld through ValueTypeBindingDemo follow the same rule as every other entry. They
        // are referenced only through LoadAsset<T>, and each must still derive from
        // UnityEngine.Object for its line to compile.
        ins.LoadAsset<HelloWorld>(string.Empty);
        ins.LoadAsset<Invocation>(string.Empty);
        ins.LoadAsset<DelegateDemo>(string.Empty);
        ins.LoadAsset<Inheritance>(string.Empty);
        ins.LoadAsset<CLRRedirectionDemo>(string.Empty);
        ins.LoadAsset<CoroutineDemo>(string.Empty);
        // MonoBehaviourAdapter.Adaptor is written with a qualifier. The part before the dot must
        // match the type's actual enclosing type or namespace exactly, or the line will not
        // resolve.
        ins.LoadAsset<MonoBehaviourAdapter.Adaptor>(string.Empty);
        ins.LoadAsset<MonoBehaviourDemo>(string.Empty);
        ins.LoadAsset<ReflectionDemo>(string.Empty);
        ins.LoadAsset<LitJsonDemo>(string.Empty);
        ins.LoadAsset<ValueTypeBindingDemo>(string.Empty);
        ins.LoadAsset<CameraManager>(string.Empty);
        ins.LoadAsset<_Scheduler>(string.Empty);
        ins.LoadAsset<FeatureSwitch>(string.Empty);
        ins.LoadAsset<_LoadingProfiler>(string.Empty);
        ins.LoadAsset<QuickLocalize>(string.Empty);
        // _JDHttp, _JDSocketManager and _NetworkLoading are named as they stand. Like the other
        // entries, they add nothing here beyond one more constructed LoadAsset method.
        ins.LoadAsset<_JDHttp>(string.Empty);
        ins.LoadAsset<_JDSocketManager>(string.Empty);
        ins.LoadAsset<_NetworkLoading>(string.Empty);
        ins.LoadAsset<_TouchBlockLayer>(string.Empty);
        ins.LoadAsset<LocalAccount>(string.Empty);
        ins.LoadAsset<SDKInterface>(string.Empty);
        ins.LoadAsset<CameraAdapt>(string.Empty);
        ins.LoadAsset<ContinuousSlider>(string.Empty);
        // UnityEngine.UI.EmptyButton is written with the UnityEngine.UI qualifier, even though it
        // sits among the unqualified entries. It must therefore be declared in that namespace for
        // this line to resolve.
        ins.LoadAsset<UnityEngine.UI.EmptyButton>(string.Empty);
        ins.LoadAsset<InputFieldLimit>(string.Empty);
        ins.LoadAsset<JDCanvasScaler>(string.Empty);
        ins.LoadAsset<Text4Coord>(string.Empty);
        ins.LoadAsset<TextUnderLine>(string.Empty);
        ins.LoadAsset<UIPolygon>(string.Empty);
        ins.LoadAsset<CameraRotateRound>(string.Empty);
        // Five alert types are listed one after another, from _AlertError through
        // _AlertYesNoWithPrompt. Each is its own entry, so a new alert type needs its own line as
        // well.
        ins.LoadAsset<_AlertError>(string.Empty);
        ins.LoadAsset<_AlertLoading>(string.Empty);
        ins.LoadAsset<_AlertOk>(string.Empty);
        ins.LoadAsset<_AlertYesNo>(string.Empty);
        ins.LoadAsset<_AlertYesNoWithPrompt>(string.Empty);
        ins.LoadAsset<_FpsCounter>(string.Empty);
        ins.LoadAsset<_Hint>(string.Empty);
        ins.LoadAsset<_HintOld>(string.Empty);
        ins.LoadAsset<_ListItem>(string.Empty);
        ins.LoadAsset<_ListView>(string.Empty);
        // TestTemplate is the last entry. To add a type, append another line of the same form,
        // with string.Empty as the name, before the closing brace. Each call to this method
        // repeats every LoadAsset call, because nothing is cached between runs.
        ins.LoadAsset<TestTemplate>(string.Empty);
    }
}
