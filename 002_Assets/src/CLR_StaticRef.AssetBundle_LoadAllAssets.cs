internal partial class CLR_StaticRef {
    /// <summary>
    /// Takes an already-loaded bundle and calls the generic LoadAllAssets&lt;T&gt;() on it once per
    /// listed type, strictly in source order, and drops every returned T[]. Nothing is returned or
    /// stored, so a caller gets only whatever the loads themselves do. A null ins throws
    /// NullReferenceException at the first call, before any asset is touched. An exception thrown
    /// by any one call stops every line after it.
    /// </summary>
    public static void Method_AssetBundle_LoadAllAssets(UnityEngine.AssetBundle ins) {
        // The generic overload constrains T to UnityEngine.Object, so each type argument in this
        // list must derive from it or the file will not compile. Adding coverage for a new type
        // means adding one more line of exactly this shape anywhere in the body.
        ins.LoadAllAssets<UnityEngine.AssetBundle>();
        // There are 305 calls from here to the end of the method. Each returns its own array,
        // empty when the bundle holds nothing of that type, so one invocation produces 305 result
        // arrays that are immediately discarded.
        ins.LoadAllAssets<UnityEngine.AssetBundleManifest>();
        // Loading by a base type also returns assets of derived types, so a single asset can be
        // matched by several lines. For example, a Texture2D asset matches both the Texture line
        // and the Texture2D line further down.
        ins.LoadAllAssets<UnityEngine.ScriptableObject>();
        ins.LoadAllAssets<UnityEngine.Behaviour>();
        ins.LoadAllAssets<UnityEngine.BillboardAsset>();
        ins.LoadAllAssets<UnityEngine.BillboardRenderer>();
        ins.LoadAllAssets<UnityEngine.Camera>();
        // Component is the base of Behaviour, Renderer, Collider, Transform and most other
        // component types listed later. This call therefore already reaches objects that many
        // later lines match again, but each later line is still a separate call with its own
        // result.
        ins.LoadAllAssets<UnityEngine.Component>();
        ins.LoadAllAssets<UnityEngine.ComputeShader>();
        ins.LoadAllAssets<UnityEngine.FlareLayer>();
        ins.LoadAllAssets<UnityEngine.GameObject>();
        ins.LoadAllAssets<UnityEngine.OcclusionArea>();
        ins.LoadAllAssets<UnityEngine.OcclusionPortal>();
        // RenderSettings, QualitySettings and the other entries are type arguments only. Nothing
        // here reads or changes their static state; each line just asks the bundle for objects of
        // that type.
        ins.LoadAllAssets<UnityEngine.RenderSettings>();
        ins.LoadAllAssets<UnityEngine.QualitySettings>();
        ins.LoadAllAssets<UnityEngine.MeshFilter>();
        ins.LoadAllAssets<UnityEngine.SkinnedMeshRenderer>();
        ins.LoadAllAssets<UnityEngine.Flare>();
        ins.LoadAllAssets<UnityEngine.LensFlare>();
        // Renderer comes before several of its subclasses, such as Projector's neighbours
        // TrailRenderer, LineRenderer and MeshRenderer. Because no array is kept, the order of
        // lines affects only the sequence of calls, not any value this method produces.
        ins.LoadAllAssets<UnityEngine.Renderer>();
        ins.LoadAllAssets<UnityEngine.Projector>();
        ins.LoadAllAssets<UnityEngine.Skybox>();
        ins.LoadAllAssets<UnityEngine.TrailRenderer>();
        ins.LoadAllAssets<UnityEngine.LineRenderer>();
        ins.LoadAllAssets<UnityEngine.LightProbes>();
        ins.LoadAllAssets<UnityEngine.LightmapSettings>();
        ins.LoadAllAssets<UnityEngine.MeshRenderer>();
        // The GUIElement, GUITexture and GUILayer entries, like every other line, stand on their
        // own. Removing one removes only that single call and leaves the rest unaffected.
        ins.LoadAllAssets<UnityEngine.GUIElement>();
        ins.LoadAllAssets<UnityEngine.GUITexture>();
        ins.LoadAllAssets<UnityEngine.GUILayer>();
        ins.LoadAllAssets<UnityEngine.Light>();
        ins.LoadAllAssets<UnityEngine.LightProbeGroup>();
        ins.LoadAllAssets<UnityEngine.LightProbeProxyVolume>();
        ins.LoadAllAssets<UnityEngine.LODGroup>();
        ins.LoadAllAssets<UnityEngine.Mesh>();
        ins.LoadAllAssets<UnityEngine.MonoBehaviour>();
        ins.LoadAllAssets<UnityEngine.Motion>();
        ins.LoadAllAssets<UnityEngine.NetworkView>();
        ins.LoadAllAssets<UnityEngine.RectTransform>();
        ins.LoadAllAssets<UnityEngine.ReflectionProbe>();
        // Types from nested namespaces of UnityEngine are written fully qualified, here Rendering
        // and later AI, Audio, Networking.Match, EventSystems and UI. The method therefore does
        // not depend on any using directive to resolve them.
        ins.LoadAllAssets<UnityEngine.Rendering.GraphicsSettings>();
        ins.LoadAllAssets<UnityEngine.Shader>();
        ins.LoadAllAssets<UnityEngine.Material>();
        ins.LoadAllAssets<UnityEngine.ShaderVariantCollection>();
        ins.LoadAllAssets<UnityEngine.Sprite>();
        ins.LoadAllAssets<UnityEngine.SpriteRenderer>();
        ins.LoadAllAssets<UnityEngine.ProceduralMaterial>();
        ins.LoadAllAssets<UnityEngine.ProceduralTexture>();
        ins.LoadAllAssets<UnityEngine.TextAsset>();
        // Texture precedes its subclasses Texture2D, Cubemap, Texture3D, Texture2DArray,
        // CubemapArray, SparseTexture and RenderTexture. Any texture in the bundle is matched by
        // this line and again by the line for its own concrete type.
        ins.LoadAllAssets<UnityEngine.Texture>();
        ins.LoadAllAssets<UnityEngine.Texture2D>();
        ins.LoadAllAssets<UnityEngine.Cubemap>();
        ins.LoadAllAssets<UnityEngine.Texture3D>();
        ins.LoadAllAssets<UnityEngine.Texture2DArray>();
        ins.LoadAllAssets<UnityEngine.CubemapArray>();
        ins.LoadAllAssets<UnityEngine.SparseTexture>();
        ins.LoadAllAssets<UnityEngine.RenderTexture>();
        ins.LoadAllAssets<UnityEngine.Transform>();
        ins.LoadAllAssets<UnityEngine.WindZone>();
        ins.LoadAllAssets<UnityEngine.ParticleSystem>();
        ins.LoadAllAssets<UnityEngine.ParticleSystemRenderer>();
        // The 3D physics entries list base types such as Joint and Collider next to their concrete
        // subclasses, the same base-then-derived pattern used for textures and renderers.
        ins.LoadAllAssets<UnityEngine.Rigidbody>();
        ins.LoadAllAssets<UnityEngine.Joint>();
        ins.LoadAllAssets<UnityEngine.HingeJoint>();
        ins.LoadAllAssets<UnityEngine.SpringJoint>();
        ins.LoadAllAssets<UnityEngine.FixedJoint>();
        ins.LoadAllAssets<UnityEngine.CharacterJoint>();
        ins.LoadAllAssets<UnityEngine.ConfigurableJoint>();
        ins.LoadAllAssets<UnityEngine.ConstantForce>();
        ins.LoadAllAssets<UnityEngine.Collider>();
        ins.LoadAllAssets<UnityEngine.BoxCollider>();
        ins.LoadAllAssets<UnityEngine.SphereCollider>();
        ins.LoadAllAssets<UnityEngine.MeshCollider>();
        ins.LoadAllAssets<UnityEngine.CapsuleCollider>();
        ins.LoadAllAssets<UnityEngine.PhysicMaterial>();
        ins.LoadAllAssets<UnityEngine.CharacterController>();
        // The 2D physics entries follow. Collider2D, Joint2D, AnchoredJoint2D and Effector2D
        // appear alongside their subclasses rather than strictly before them, which is harmless
        // since no call depends on another.
        ins.LoadAllAssets<UnityEngine.CircleCollider2D>();
        ins.LoadAllAssets<UnityEngine.BoxCollider2D>();
        ins.LoadAllAssets<UnityEngine.Joint2D>();
        ins.LoadAllAssets<UnityEngine.AreaEffector2D>();
        ins.LoadAllAssets<UnityEngine.PlatformEffector2D>();
        ins.LoadAllAssets<UnityEngine.Rigidbody2D>();
        ins.LoadAllAssets<UnityEngine.Collider2D>();
        ins.LoadAllAssets<UnityEngine.EdgeCollider2D>();
        ins.LoadAllAssets<UnityEngine.CapsuleCollider2D>();
        ins.LoadAllAssets<UnityEngine.PolygonCollider2D>();
        ins.LoadAllAssets<UnityEngine.AnchoredJoint2D>();
        ins.LoadAllAssets<UnityEngine.SpringJoint2D>();
        ins.LoadAllAssets<UnityEngine.DistanceJoint2D>();
        ins.LoadAllAssets<UnityEngine.FrictionJoint2D>();
        ins.LoadAllAssets<UnityEngine.HingeJoint2D>();
        ins.LoadAllAssets<UnityEngine.RelativeJoint2D>();
        ins.LoadAllAssets<UnityEngine.SliderJoint2D>();
        ins.LoadAllAssets<UnityEngine.TargetJoint2D>();
        ins.LoadAllAssets<UnityEngine.FixedJoint2D>();
        ins.LoadAllAssets<UnityEngine.WheelJoint2D>();
        ins.LoadAllAssets<UnityEngine.PhysicsMaterial2D>();
        ins.LoadAllAssets<UnityEngine.PhysicsUpdateBehaviour2D>();
        ins.LoadAllAssets<UnityEngine.ConstantForce2D>();
        ins.LoadAllAssets<UnityEngine.Effector2D>();
        ins.LoadAllAssets<UnityEngine.BuoyancyEffector2D>();
        ins.LoadAllAssets<UnityEngine.PointEffector2D>();
        ins.LoadAllAssets<UnityEngine.SurfaceEffector2D>();
        ins.LoadAllAssets<UnityEngine.WheelCollider>();
        ins.LoadAllAssets<UnityEngine.Cloth>();
        // The three AI types are reached through the UnityEngine.AI namespace. A bare NavMeshAgent
        // name would not resolve here without a using directive.
        ins.LoadAllAssets<UnityEngine.AI.NavMeshAgent>();
        ins.LoadAllAssets<UnityEngine.AI.NavMeshObstacle>();
        ins.LoadAllAssets<UnityEngine.AI.OffMeshLink>();
        ins.LoadAllAssets<UnityEngine.AudioClip>();
        ins.LoadAllAssets<UnityEngine.AudioListener>();
        ins.LoadAllAssets<UnityEngine.AudioSource>();
        ins.LoadAllAssets<UnityEngine.AudioReverbZone>();
        ins.LoadAllAssets<UnityEngine.AudioLowPassFilter>();
        ins.LoadAllAssets<UnityEngine.AudioHighPassFilter>();
        ins.LoadAllAssets<UnityEngine.AudioDistortionFilter>();
        ins.LoadAllAssets<UnityEngine.AudioEchoFilter>();
        ins.LoadAllAssets<UnityEngine.AudioChorusFilter>();
        ins.LoadAllAssets<UnityEngine.AudioReverbFilter>();
        // AudioMixer, AudioMixerSnapshot and AudioMixerGroup live in UnityEngine.Audio, separate
        // from the UnityEngine audio components listed just above.
        ins.LoadAllAssets<UnityEngine.Audio.AudioMixer>();
        ins.LoadAllAssets<UnityEngine.Audio.AudioMixerSnapshot>();
        ins.LoadAllAssets<UnityEngine.Audio.AudioMixerGroup>();
        ins.LoadAllAssets<UnityEngine.WebCamTexture>();
        // AnimatorOverrideController derives from RuntimeAnimatorController, which appears a few
        // lines later. A loaded override controller is therefore matched by both of those lines.
        ins.LoadAllAssets<UnityEngine.AnimatorOverrideController>();
        ins.LoadAllAssets<UnityEngine.AnimationClip>();
        ins.LoadAllAssets<UnityEngine.Animation>();
        ins.LoadAllAssets<UnityEngine.Animator>();
        ins.LoadAllAssets<UnityEngine.RuntimeAnimatorController>();
        ins.LoadAllAssets<UnityEngine.Avatar>();
        ins.LoadAllAssets<UnityEngine.TerrainData>();
        ins.LoadAllAssets<UnityEngine.Terrain>();
        ins.LoadAllAssets<UnityEngine.Tree>();
        ins.LoadAllAssets<UnityEngine.GUIText>();
        ins.LoadAllAssets<UnityEngine.TextMesh>();
        ins.LoadAllAssets<UnityEngine.Font>();
        ins.LoadAllAssets<UnityEngine.Canvas>();
        ins.LoadAllAssets<UnityEngine.CanvasGroup>();
        ins.LoadAllAssets<UnityEngine.CanvasRenderer>();
        ins.LoadAllAssets<UnityEngine.TerrainCollider>();
        ins.LoadAllAssets<UnityEngine.GUISkin>();
        ins.LoadAllAssets<UnityEngine.Networking.Match.NetworkMatch>();
        ins.LoadAllAssets<UnityEngine.StateMachineBehaviour>();
        // From here to the UI block the types come from UnityEngine.EventSystems. BaseInputModule,
        // PointerInputModule and StandaloneInputModule form a chain of base and derived types, as
        // do BaseRaycaster and the two physics raycasters.
        ins.LoadAllAssets<UnityEngine.EventSystems.EventSystem>();
        ins.LoadAllAssets<UnityEngine.EventSystems.EventTrigger>();
        ins.LoadAllAssets<UnityEngine.EventSystems.UIBehaviour>();
        ins.LoadAllAssets<UnityEngine.EventSystems.BaseInput>();
        ins.LoadAllAssets<UnityEngine.EventSystems.BaseInputModule>();
        ins.LoadAllAssets<UnityEngine.EventSystems.PointerInputModule>();
        ins.LoadAllAssets<UnityEngine.EventSystems.StandaloneInputModule>();
        ins.LoadAllAssets<UnityEngine.EventSystems.BaseRaycaster>();
        ins.LoadAllAssets<UnityEngine.EventSystems.Physics2DRaycaster>();
        ins.LoadAllAssets<UnityEngine.EventSystems.PhysicsRaycaster>();
        // The UnityEngine.UI types include abstract bases such as Graphic, MaskableGraphic,
        // Selectable, LayoutGroup and BaseMeshEffect. A request for an abstract base still returns
        // instances of its concrete subclasses.
        ins.LoadAllAssets<UnityEngine.UI.Button>();
        ins.LoadAllAssets<UnityEngine.UI.Dropdown>();
        ins.LoadAllAssets<UnityEngine.UI.Graphic>();
        ins.LoadAllAssets<UnityEngine.UI.GraphicRaycaster>();
        ins.LoadAllAssets<UnityEngine.UI.Image>();
        ins.LoadAllAssets<UnityEngine.UI.InputField>();
        ins.LoadAllAssets<UnityEngine.UI.Mask>();
        ins.LoadAllAssets<UnityEngine.UI.MaskableGraphic>();
        ins.LoadAllAssets<UnityEngine.UI.RawImage>();
        ins.LoadAllAssets<UnityEngine.UI.RectMask2D>();
        ins.LoadAllAssets<UnityEngine.UI.Scrollbar>();
        ins.LoadAllAssets<UnityEngine.UI.ScrollRect>();
        ins.LoadAllAssets<UnityEngine.UI.Selectable>();
        ins.LoadAllAssets<UnityEngine.UI.Slider>();
        ins.LoadAllAssets<UnityEngine.UI.Text>();
        ins.LoadAllAssets<UnityEngine.UI.Toggle>();
        ins.LoadAllAssets<UnityEngine.UI.ToggleGroup>();
        ins.LoadAllAssets<UnityEngine.UI.AspectRatioFitter>();
        ins.LoadAllAssets<UnityEngine.UI.CanvasScaler>();
        ins.LoadAllAssets<UnityEngine.UI.ContentSizeFitter>();
        ins.LoadAllAssets<UnityEngine.UI.GridLayoutGroup>();
        ins.LoadAllAssets<UnityEngine.UI.HorizontalLayoutGroup>();
        ins.LoadAllAssets<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
        ins.LoadAllAssets<UnityEngine.UI.LayoutElement>();
        ins.LoadAllAssets<UnityEngine.UI.LayoutGroup>();
        ins.LoadAllAssets<UnityEngine.UI.VerticalLayoutGroup>();
        ins.LoadAllAssets<UnityEngine.UI.BaseMeshEffect>();
        ins.LoadAllAssets<UnityEngine.UI.Outline>();
        ins.LoadAllAssets<UnityEngine.UI.PositionAsUV1>();
        ins.LoadAllAssets<UnityEngine.UI.Shadow>();
        // From here on most type arguments are unqualified names outside UnityEngine. They resolve
        // against the global namespace that CLR_StaticRef is declared in, or through the namespace
        // written in front of them. Each still has to meet the UnityEngine.Object constraint.
        ins.LoadAllAssets<BuglyInit>();
        ins.LoadAllAssets<EZCameraShake.CameraShaker>();
        // I2.CoroutineManager and I2.Loc.CoroutineManager share a simple name but are distinct
        // types. Each line loads only objects of its own type, so neither call covers the other.
        ins.LoadAllAssets<I2.CoroutineManager>();
        ins.LoadAllAssets<I2.Loc.CoroutineManager>();
        ins.LoadAllAssets<I2.Loc.LanguageSource>();
        ins.LoadAllAssets<I2.Loc.Localize>();
        ins.LoadAllAssets<I2.Loc.LocalizeDropdown>();
        ins.LoadAllAssets<I2.Loc.AutoChangeCultureInfo>();
        ins.LoadAllAssets<I2.Loc.LocalizationParamsManager>();
        ins.LoadAllAssets<I2.Loc.RegisterGlobalParameters>();
        ins.LoadAllAssets<I2.Loc.ResourceManager>();
        ins.LoadAllAssets<I2.Loc.SetLanguage>();
        // These unqualified names must resolve to exactly one accessible type each. A second
        // global type with the same name, in this assembly or a referenced one, would make the
        // line ambiguous and break compilation of the whole method.
        ins.LoadAllAssets<AudioManager>();
        ins.LoadAllAssets<SoundTrigger>();
        ins.LoadAllAssets<WeaponController>();
        ins.LoadAllAssets<_BattleEffectSystem>();
        ins.LoadAllAssets<_BattlePreload>();
        ins.LoadAllAssets<_BattleShipUi>();
        ins.LoadAllAssets<BlurBg>();
        ins.LoadAllAssets<BlurEffect>();
        ins.LoadAllAssets<ObjectGroup>();
        ins.LoadAllAssets<_AssetsManager>();
        ins.LoadAllAssets<__Game__>();
        ins.LoadAllAssets<_ChangePlayerImg>();
        ins.LoadAllAssets<_Login>();
        ins.LoadAllAssets<_LoginBg>();
        ins.LoadAllAssets<_LoginLogo>();
        ins.LoadAllAssets<_Notice>();
        ins.LoadAllAssets<_OpDirector>();
        ins.LoadAllAssets<_ServerListItem>();
        ins.LoadAllAssets<_ServerNotice>();
        ins.LoadAllAssets<_StartAnimation>();
        ins.LoadAllAssets<_SwitchServerList>();
        ins.LoadAllAssets<AlwaysLookAtNextPosition>();
        ins.LoadAllAssets<CameraShakerController>();
        ins.LoadAllAssets<Delay>();
        ins.LoadAllAssets<DelayDestroy>();
        ins.LoadAllAssets<EffectOrderUtil>();
        ins.LoadAllAssets<EffectTextGradient>();
        ins.LoadAllAssets<ModelAlpha>();
        ins.LoadAllAssets<MovingTracker>();
        ins.LoadAllAssets<Orbit2D>();
        ins.LoadAllAssets<PrefabLightmapData>();
        ins.LoadAllAssets<ShipDie>();
        ins.LoadAllAssets<StarFlickering_world>();
        ins.LoadAllAssets<TouchRotateModel>();
        ins.LoadAllAssets<UIDepth>();
        ins.LoadAllAssets<_AnimationRandomDelay>();
        ins.LoadAllAssets<_AnimatorContinueOnEnable>();
        ins.LoadAllAssets<_BillBoard>();
        ins.LoadAllAssets<_BillBoard_UpdatePerFrame>();
        ins.LoadAllAssets<_CameraMove>();
        ins.LoadAllAssets<_CameraMove_Galaxy>();
        ins.LoadAllAssets<_ItemVisibleSetting>();
        ins.LoadAllAssets<_WorldTouchPanel>();
        ins.LoadAllAssets<TimeManager>();
        ins.LoadAllAssets<TouchDrag>();
        ins.LoadAllAssets<UpdateManager>();
        ins.LoadAllAssets<_CityTouchMove>();
        ins.LoadAllAssets<_Downloader>();
        ins.LoadAllAssets<_ModelClickable>();
        ins.LoadAllAssets<_SubTitle>();
        ins.LoadAllAssets<CameraToSpaceScroll>();
        ins.LoadAllAssets<_LightPotRunner>();
        ins.LoadAllAssets<_PirateAnim>();
        // _TextCountNum and _TextCountNumber are two separate types despite the similar names, so
        // both lines are needed to reach objects of each.
        ins.LoadAllAssets<_TextCountNum>();
        ins.LoadAllAssets<_TextCountNumber>();
        ins.LoadAllAssets<_TextCountTime>();
        ins.LoadAllAssets<SetGridVisible>();
        ins.LoadAllAssets<ImageShine>();
        ins.LoadAllAssets<_SBG_broadcast>();
        ins.LoadAllAssets<_SBG_fleetShip>();
        ins.LoadAllAssets<_SBG_joinPanel>();
        ins.LoadAllAssets<_SBG_planetPanel>();
        ins.LoadAllAssets<_SpaceBattleGuide>();
        ins.LoadAllAssets<_AreaBoard>();
        ins.LoadAllAssets<_BaseWarpEffectControl>();
        ins.LoadAllAssets<_FleetLine>();
        ins.LoadAllAssets<_GalaxyRotate>();
        ins.LoadAllAssets<_Galaxy_NameTag>();
        ins.LoadAllAssets<_SpaceScroll>();
        ins.LoadAllAssets<_WorldMeteor>();
        // These entries go through the same call as every other line. Nothing in this method
        // treats them differently from the engine types above.
        ins.LoadAllAssets<HelloWorld>();
        ins.LoadAllAssets<Invocation>();
        ins.LoadAllAssets<DelegateDemo>();
        ins.LoadAllAssets<Inheritance>();
        ins.LoadAllAssets<CLRRedirectionDemo>();
        ins.LoadAllAssets<CoroutineDemo>();
        // Adaptor is reached through the MonoBehaviourAdapter qualifier as written. Renaming or
        // moving either part changes the name this line must resolve.
        ins.LoadAllAssets<MonoBehaviourAdapter.Adaptor>();
        ins.LoadAllAssets<MonoBehaviourDemo>();
        ins.LoadAllAssets<ReflectionDemo>();
        ins.LoadAllAssets<LitJsonDemo>();
        ins.LoadAllAssets<ValueTypeBindingDemo>();
        ins.LoadAllAssets<CameraManager>();
        ins.LoadAllAssets<_Scheduler>();
        ins.LoadAllAssets<FeatureSwitch>();
        ins.LoadAllAssets<_LoadingProfiler>();
        ins.LoadAllAssets<QuickLocalize>();
        ins.LoadAllAssets<_JDHttp>();
        ins.LoadAllAssets<_JDSocketManager>();
        ins.LoadAllAssets<_NetworkLoading>();
        ins.LoadAllAssets<_TouchBlockLayer>();
        ins.LoadAllAssets<LocalAccount>();
        ins.LoadAllAssets<SDKInterface>();
        ins.LoadAllAssets<CameraAdapt>();
        ins.LoadAllAssets<ContinuousSlider>();
        // UnityEngine.UI.EmptyButton sits among the unqualified game types rather than in the UI
        // block above. Because it is fully qualified, its position has no effect on how it
        // resolves.
        ins.LoadAllAssets<UnityEngine.UI.EmptyButton>();
        ins.LoadAllAssets<InputFieldLimit>();
        ins.LoadAllAssets<JDCanvasScaler>();
        ins.LoadAllAssets<Text4Coord>();
        ins.LoadAllAssets<TextUnderLine>();
        ins.LoadAllAssets<UIPolygon>();
        ins.LoadAllAssets<CameraRotateRound>();
        // The five _Alert types are independent entries. Removing any one of them affects only its
        // own call.
        ins.LoadAllAssets<_AlertError>();
        ins.LoadAllAssets<_AlertLoading>();
        ins.LoadAllAssets<_AlertOk>();
        ins.LoadAllAssets<_AlertYesNo>();
        ins.LoadAllAssets<_AlertYesNoWithPrompt>();
        ins.LoadAllAssets<_FpsCounter>();
        ins.LoadAllAssets<_Hint>();
        ins.LoadAllAssets<_HintOld>();
        ins.LoadAllAssets<_ListItem>();
        ins.LoadAllAssets<_ListView>();
        // This is the last call; after it the method returns with every loaded array already
        // dropped. A caller that needs the objects must request them from the bundle again, for
        // example through LoadAsset or another LoadAllAssets call.
        ins.LoadAllAssets<TestTemplate>();
    }
}
