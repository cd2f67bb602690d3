internal partial class CLR_StaticRef
{
    /// <summary>
    /// Calls GetComponent&lt;T&gt; once for each listed type on the same GameObject and throws
    /// every result away, so the method returns nothing and keeps no state. Its lasting effect is
    /// that each statement puts a GetComponent instantiation closed over that type into the
    /// compiled code. Because no call reads another's result, the order of lines carries no
    /// meaning, and deleting a line changes no value here, only which instantiations the compiled
    /// code contains. A null ins throws NullReferenceException at the first call, and no later line
    /// runs.
    /// </summary>
    public static void Method_GameObject_GetComponent(UnityEngine.GameObject ins)
    {
        // A base type also matches derived components, because Unity returns the first component
        // whose type is T or derives from it. For example, on an object holding only a Camera,
        // this Behaviour lookup returns that Camera, and so does the Camera lookup two lines down.
        // When nothing matches, the call returns null, which is dropped like any other result.
        ins.GetComponent<UnityEngine.Behaviour>();
        ins.GetComponent<UnityEngine.BillboardRenderer>();
        ins.GetComponent<UnityEngine.Camera>();
        ins.GetComponent<UnityEngine.FlareLayer>();
        ins.GetComponent<UnityEngine.OcclusionArea>();
        ins.GetComponent<UnityEngine.OcclusionPortal>();
        ins.GetComponent<UnityEngine.MeshFilter>();
        ins.GetComponent<UnityEngine.SkinnedMeshRenderer>();
        ins.GetComponent<UnityEngine.LensFlare>();
        // Renderer is the base of MeshRenderer, SkinnedMeshRenderer, TrailRenderer, LineRenderer,
        // SpriteRenderer and BillboardRenderer, all listed in this block. On an object with a
        // MeshRenderer, both this line and the MeshRenderer line find the same component. The
        // overlap is harmless because each call stands alone.
        ins.GetComponent<UnityEngine.Renderer>();
        ins.GetComponent<UnityEngine.Projector>();
        ins.GetComponent<UnityEngine.Skybox>();
        ins.GetComponent<UnityEngine.TrailRenderer>();
        ins.GetComponent<UnityEngine.LineRenderer>();
        ins.GetComponent<UnityEngine.MeshRenderer>();
        ins.GetComponent<UnityEngine.GUIElement>();
        ins.GetComponent<UnityEngine.GUITexture>();
        ins.GetComponent<UnityEngine.GUILayer>();
        ins.GetComponent<UnityEngine.Light>();
        ins.GetComponent<UnityEngine.LightProbeGroup>();
        ins.GetComponent<UnityEngine.LightProbeProxyVolume>();
        ins.GetComponent<UnityEngine.LODGroup>();
        ins.GetComponent<UnityEngine.MonoBehaviour>();
        ins.GetComponent<UnityEngine.NetworkView>();
        ins.GetComponent<UnityEngine.RectTransform>();
        ins.GetComponent<UnityEngine.ReflectionProbe>();
        ins.GetComponent<UnityEngine.SpriteRenderer>();
        // Every GameObject has a Transform, or a RectTransform, which derives from Transform, so
        // this lookup returns a component on any live object. The RectTransform lookup above
        // returns null on objects that carry a plain Transform.
        ins.GetComponent<UnityEngine.Transform>();
        ins.GetComponent<UnityEngine.WindZone>();
        ins.GetComponent<UnityEngine.ParticleSystem>();
        ins.GetComponent<UnityEngine.ParticleSystemRenderer>();
        ins.GetComponent<UnityEngine.Rigidbody>();
        // Joint is the base of the HingeJoint, SpringJoint, FixedJoint, CharacterJoint and
        // ConfigurableJoint lookups that follow. An object with a HingeJoint therefore matches
        // both this line and the next.
        ins.GetComponent<UnityEngine.Joint>();
        ins.GetComponent<UnityEngine.HingeJoint>();
        ins.GetComponent<UnityEngine.SpringJoint>();
        ins.GetComponent<UnityEngine.FixedJoint>();
        ins.GetComponent<UnityEngine.CharacterJoint>();
        ins.GetComponent<UnityEngine.ConfigurableJoint>();
        ins.GetComponent<UnityEngine.ConstantForce>();
        // The 3D Collider hierarchy and Collider2D are separate. An object holding only a
        // BoxCollider2D yields null here and for BoxCollider, but it yields a match at the
        // BoxCollider2D and Collider2D lines below.
        ins.GetComponent<UnityEngine.Collider>();
        ins.GetComponent<UnityEngine.BoxCollider>();
        ins.GetComponent<UnityEngine.SphereCollider>();
        ins.GetComponent<UnityEngine.MeshCollider>();
        ins.GetComponent<UnityEngine.CapsuleCollider>();
        ins.GetComponent<UnityEngine.CharacterController>();
        ins.GetComponent<UnityEngine.CircleCollider2D>();
        ins.GetComponent<UnityEngine.BoxCollider2D>();
        // Joint2D is the base of the 2D joint types listed after it, some of them through
        // AnchoredJoint2D. A SpringJoint2D, for example, matches the SpringJoint2D,
        // AnchoredJoint2D and Joint2D lookups.
        ins.GetComponent<UnityEngine.Joint2D>();
        ins.GetComponent<UnityEngine.AreaEffector2D>();
        ins.GetComponent<UnityEngine.PlatformEffector2D>();
        ins.GetComponent<UnityEngine.Rigidbody2D>();
        ins.GetComponent<UnityEngine.Collider2D>();
        ins.GetComponent<UnityEngine.EdgeCollider2D>();
        ins.GetComponent<UnityEngine.CapsuleCollider2D>();
        ins.GetComponent<UnityEngine.PolygonCollider2D>();
        ins.GetComponent<UnityEngine.AnchoredJoint2D>();
        ins.GetComponent<UnityEngine.SpringJoint2D>();
        ins.GetComponent<UnityEngine.DistanceJoint2D>();
        ins.GetComponent<UnityEngine.FrictionJoint2D>();
        ins.GetComponent<UnityEngine.HingeJoint2D>();
        ins.GetComponent<UnityEngine.RelativeJoint2D>();
        ins.GetComponent<UnityEngine.SliderJoint2D>();
        ins.GetComponent<UnityEngine.TargetJoint2D>();
        ins.GetComponent<UnityEngine.FixedJoint2D>();
        ins.GetComponent<UnityEngine.WheelJoint2D>();
        ins.GetComponent<UnityEngine.PhysicsUpdateBehaviour2D>();
        ins.GetComponent<UnityEngine.ConstantForce2D>();
        // Effector2D is the base of the AreaEffector2D, PlatformEffector2D, BuoyancyEffector2D,
        // PointEffector2D and SurfaceEffector2D lookups. An object with a PointEffector2D matches
        // both its own line and this one.
        ins.GetComponent<UnityEngine.Effector2D>();
        ins.GetComponent<UnityEngine.BuoyancyEffector2D>();
        ins.GetComponent<UnityEngine.PointEffector2D>();
        ins.GetComponent<UnityEngine.SurfaceEffector2D>();
        ins.GetComponent<UnityEngine.WheelCollider>();
        ins.GetComponent<UnityEngine.Cloth>();
        // Types outside the UnityEngine root are written fully qualified, so the file needs no
        // using directives. A new type from another namespace follows the same form.
        ins.GetComponent<UnityEngine.AI.NavMeshAgent>();
        ins.GetComponent<UnityEngine.AI.NavMeshObstacle>();
        ins.GetComponent<UnityEngine.AI.OffMeshLink>();
        ins.GetComponent<UnityEngine.AudioListener>();
        ins.GetComponent<UnityEngine.AudioSource>();
        ins.GetComponent<UnityEngine.AudioReverbZone>();
        ins.GetComponent<UnityEngine.AudioLowPassFilter>();
        ins.GetComponent<UnityEngine.AudioHighPassFilter>();
        ins.GetComponent<UnityEngine.AudioDistortionFilter>();
        ins.GetComponent<UnityEngine.AudioEchoFilter>();
        ins.GetComponent<UnityEngine.AudioChorusFilter>();
        ins.GetComponent<UnityEngine.AudioReverbFilter>();
        ins.GetComponent<UnityEngine.Animation>();
        ins.GetComponent<UnityEngine.Animator>();
        ins.GetComponent<UnityEngine.Terrain>();
        ins.GetComponent<UnityEngine.Tree>();
        ins.GetComponent<UnityEngine.GUIText>();
        ins.GetComponent<UnityEngine.TextMesh>();
        ins.GetComponent<UnityEngine.Canvas>();
        ins.GetComponent<UnityEngine.CanvasGroup>();
        ins.GetComponent<UnityEngine.CanvasRenderer>();
        ins.GetComponent<UnityEngine.TerrainCollider>();
        ins.GetComponent<UnityEngine.Networking.Match.NetworkMatch>();
        ins.GetComponent<UnityEngine.EventSystems.EventSystem>();
        ins.GetComponent<UnityEngine.EventSystems.EventTrigger>();
        // Many of the UI classes below derive from UIBehaviour. For example, Button derives from
        // Selectable, which derives from UIBehaviour, so one Button answers the Button, Selectable
        // and UIBehaviour lookups alike.
        ins.GetComponent<UnityEngine.EventSystems.UIBehaviour>();
        ins.GetComponent<UnityEngine.EventSystems.BaseInput>();
        ins.GetComponent<UnityEngine.EventSystems.BaseInputModule>();
        ins.GetComponent<UnityEngine.EventSystems.PointerInputModule>();
        ins.GetComponent<UnityEngine.EventSystems.StandaloneInputModule>();
        ins.GetComponent<UnityEngine.EventSystems.BaseRaycaster>();
        ins.GetComponent<UnityEngine.EventSystems.Physics2DRaycaster>();
        ins.GetComponent<UnityEngine.EventSystems.PhysicsRaycaster>();
        ins.GetComponent<UnityEngine.UI.Button>();
        ins.GetComponent<UnityEngine.UI.Dropdown>();
        // Graphic sits above MaskableGraphic, and Image, RawImage and Text derive from
        // MaskableGraphic. An object carrying only an Image therefore matches four lookups in this
        // block: Graphic, Image, MaskableGraphic and the UIBehaviour line above.
        ins.GetComponent<UnityEngine.UI.Graphic>();
        ins.GetComponent<UnityEngine.UI.GraphicRaycaster>();
        ins.GetComponent<UnityEngine.UI.Image>();
        ins.GetComponent<UnityEngine.UI.InputField>();
        ins.GetComponent<UnityEngine.UI.Mask>();
        ins.GetComponent<UnityEngine.UI.MaskableGraphic>();
        ins.GetComponent<UnityEngine.UI.RawImage>();
        ins.GetComponent<UnityEngine.UI.RectMask2D>();
        ins.GetComponent<UnityEngine.UI.Scrollbar>();
        ins.GetComponent<UnityEngine.UI.ScrollRect>();
        ins.GetComponent<UnityEngine.UI.Selectable>();
        ins.GetComponent<UnityEngine.UI.Slider>();
        ins.GetComponent<UnityEngine.UI.Text>();
        ins.GetComponent<UnityEngine.UI.Toggle>();
        ins.GetComponent<UnityEngine.UI.ToggleGroup>();
        ins.GetComponent<UnityEngine.UI.AspectRatioFitter>();
        ins.GetComponent<UnityEngine.UI.CanvasScaler>();
        ins.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        ins.GetComponent<UnityEngine.UI.GridLayoutGroup>();
        ins.GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        ins.GetComponent<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
        ins.GetComponent<UnityEngine.UI.LayoutElement>();
        ins.GetComponent<UnityEngine.UI.LayoutGroup>();
        ins.GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
        // Shadow derives from BaseMeshEffect, and Outline derives from Shadow. An object with only
        // an Outline matches the BaseMeshEffect, Outline and Shadow lines, while PositionAsUV1
        // matches only its own line and BaseMeshEffect.
        ins.GetComponent<UnityEngine.UI.BaseMeshEffect>();
        ins.GetComponent<UnityEngine.UI.Outline>();
        ins.GetComponent<UnityEngine.UI.PositionAsUV1>();
        ins.GetComponent<UnityEngine.UI.Shadow>();
        // The class type arguments from here on are declared in the project and its packages, not
        // in the engine. Adding one is a single line of the same form, since nothing in this
        // method reads the results or depends on their order.
        ins.GetComponent<BuglyInit>();
        ins.GetComponent<EZCameraShake.CameraShaker>();
        ins.GetComponent<I2.CoroutineManager>();
        ins.GetComponent<I2.Loc.CoroutineManager>();
        ins.GetComponent<I2.Loc.LanguageSource>();
        ins.GetComponent<I2.Loc.Localize>();
        ins.GetComponent<I2.Loc.LocalizeDropdown>();
        ins.GetComponent<I2.Loc.AutoChangeCultureInfo>();
        ins.GetComponent<I2.Loc.LocalizationParamsManager>();
        ins.GetComponent<I2.Loc.RegisterGlobalParameters>();
        ins.GetComponent<I2.Loc.ResourceManager>();
        ins.GetComponent<I2.Loc.SetLanguage>();
        ins.GetComponent<AudioManager>();
        ins.GetComponent<SoundTrigger>();
        ins.GetComponent<WeaponController>();
        ins.GetComponent<_BattleEffectSystem>();
        ins.GetComponent<_BattlePreload>();
        ins.GetComponent<_BattleShipUi>();
        ins.GetComponent<BlurBg>();
        ins.GetComponent<BlurEffect>();
        ins.GetComponent<ObjectGroup>();
        ins.GetComponent<_AssetsManager>();
        ins.GetComponent<__Game__>();
        ins.GetComponent<_ChangePlayerImg>();
        ins.GetComponent<_Login>();
        ins.GetComponent<_LoginBg>();
        ins.GetComponent<_LoginLogo>();
        ins.GetComponent<_Notice>();
        ins.GetComponent<_OpDirector>();
        ins.GetComponent<_ServerListItem>();
        ins.GetComponent<_ServerNotice>();
        ins.GetComponent<_StartAnimation>();
        ins.GetComponent<_SwitchServerList>();
        ins.GetComponent<AlwaysLookAtNextPosition>();
        ins.GetComponent<CameraShakerController>();
        ins.GetComponent<Delay>();
        ins.GetComponent<DelayDestroy>();
        ins.GetComponent<EffectOrderUtil>();
        ins.GetComponent<EffectTextGradient>();
        ins.GetComponent<ModelAlpha>();
        ins.GetComponent<MovingTracker>();
        ins.GetComponent<Orbit2D>();
        ins.GetComponent<PrefabLightmapData>();
        ins.GetComponent<ShipDie>();
        ins.GetComponent<StarFlickering_world>();
        ins.GetComponent<TouchRotateModel>();
        ins.GetComponent<UIDepth>();
        ins.GetComponent<_AnimationRandomDelay>();
        ins.GetComponent<_AnimatorContinueOnEnable>();
        ins.GetComponent<_BillBoard>();
        ins.GetComponent<_BillBoard_UpdatePerFrame>();
        ins.GetComponent<_CameraMove>();
        ins.GetComponent<_CameraMove_Galaxy>();
        ins.GetComponent<_ItemVisibleSetting>();
        ins.GetComponent<_WorldTouchPanel>();
        ins.GetComponent<TimeManager>();
        ins.GetComponent<TouchDrag>();
        ins.GetComponent<UpdateManager>();
        ins.GetComponent<_CityTouchMove>();
        ins.GetComponent<_Downloader>();
        ins.GetComponent<_ModelClickable>();
        ins.GetComponent<_SubTitle>();
        ins.GetComponent<CameraToSpaceScroll>();
        ins.GetComponent<_LightPotRunner>();
        ins.GetComponent<_PirateAnim>();
        ins.GetComponent<_TextCountNum>();
        ins.GetComponent<_TextCountNumber>();
        ins.GetComponent<_TextCountTime>();
        ins.GetComponent<SetGridVisible>();
        ins.GetComponent<ImageShine>();
        ins.GetComponent<_SBG_broadcast>();
        ins.GetComponent<_SBG_fleetShip>();
        ins.GetComponent<_SBG_joinPanel>();
        ins.GetComponent<_SBG_planetPanel>();
        ins.GetComponent<_SpaceBattleGuide>();
        ins.GetComponent<_AreaBoard>();
        ins.GetComponent<_BaseWarpEffectControl>();
        ins.GetComponent<_FleetLine>();
        ins.GetComponent<_GalaxyRotate>();
        ins.GetComponent<_Galaxy_NameTag>();
        ins.GetComponent<_SpaceScroll>();
        ins.GetComponent<_WorldMeteor>();
        ins.GetComponent<HelloWorld>();
        ins.GetComponent<Invocation>();
        ins.GetComponent<DelegateDemo>();
        ins.GetComponent<Inheritance>();
        ins.GetComponent<CLRRedirectionDemo>();
        ins.GetComponent<CoroutineDemo>();
        // A nested type is named through its outer type as the generic argument, written exactly
        // as it is declared.
        ins.GetComponent<MonoBehaviourAdapter.Adaptor>();
        ins.GetComponent<MonoBehaviourDemo>();
        ins.GetComponent<ReflectionDemo>();
        ins.GetComponent<LitJsonDemo>();
        ins.GetComponent<ValueTypeBindingDemo>();
        ins.GetComponent<CameraManager>();
        ins.GetComponent<_Scheduler>();
        ins.GetComponent<FeatureSwitch>();
        ins.GetComponent<_LoadingProfiler>();
        ins.GetComponent<QuickLocalize>();
        ins.GetComponent<_JDHttp>();
        ins.GetComponent<_JDSocketManager>();
        ins.GetComponent<_NetworkLoading>();
        ins.GetComponent<_TouchBlockLayer>();
        ins.GetComponent<LocalAccount>();
        ins.GetComponent<SDKInterface>();
        ins.GetComponent<CameraAdapt>();
        ins.GetComponent<ContinuousSlider>();
        ins.GetComponent<UnityEngine.UI.EmptyButton>();
        ins.GetComponent<InputFieldLimit>();
        ins.GetComponent<JDCanvasScaler>();
        ins.GetComponent<Text4Coord>();
        ins.GetComponent<TextUnderLine>();
        ins.GetComponent<UIPolygon>();
        ins.GetComponent<CameraRotateRound>();
        ins.GetComponent<_AlertError>();
        ins.GetComponent<_AlertLoading>();
        ins.GetComponent<_AlertOk>();
        ins.GetComponent<_AlertYesNo>();
        ins.GetComponent<_AlertYesNoWithPrompt>();
        ins.GetComponent<_FpsCounter>();
        ins.GetComponent<_Hint>();
        ins.GetComponent<_HintOld>();
        ins.GetComponent<_ListItem>();
        ins.GetComponent<_ListView>();
        ins.GetComponent<TestTemplate>();
        // Interface type arguments start here. For these, Unity returns the first component that
        // implements the interface, or null if none does. Transform implements IEnumerable to walk
        // its children, so this lookup returns the object's Transform on any live GameObject.
        ins.GetComponent<System.Collections.IEnumerable>();
        ins.GetComponent<UnityEngine.ICanvasRaycastFilter>();
        // IEventSystemHandler is the base of every pointer, drag, select, submit and cancel
        // handler interface in this block. Any component implementing one of those handlers also
        // matches the IEventSystemHandler line. A Button, for example, matches
        // IPointerClickHandler and IEventSystemHandler together.
        ins.GetComponent<UnityEngine.EventSystems.IPointerEnterHandler>();
        ins.GetComponent<UnityEngine.EventSystems.IEventSystemHandler>();
        ins.GetComponent<UnityEngine.EventSystems.IPointerExitHandler>();
        ins.GetComponent<UnityEngine.EventSystems.IPointerDownHandler>();
        ins.GetComponent<UnityEngine.EventSystems.IPointerUpHandler>();
        ins.GetComponent<UnityEngine.EventSystems.IPointerClickHandler>();
        ins.GetComponent<UnityEngine.EventSystems.IInitializePotentialDragHandler>();
        ins.GetComponent<UnityEngine.EventSystems.IBeginDragHandler>();
        ins.GetComponent<UnityEngine.EventSystems.IDragHandler>();
        ins.GetComponent<UnityEngine.EventSystems.IEndDragHandler>();
        ins.GetComponent<UnityEngine.EventSystems.IDropHandler>();
        ins.GetComponent<UnityEngine.EventSystems.IScrollHandler>();
        ins.GetComponent<UnityEngine.EventSystems.IUpdateSelectedHandler>();
        ins.GetComponent<UnityEngine.EventSystems.ISelectHandler>();
        ins.GetComponent<UnityEngine.EventSystems.IDeselectHandler>();
        ins.GetComponent<UnityEngine.EventSystems.IMoveHandler>();
        ins.GetComponent<UnityEngine.EventSystems.ISubmitHandler>();
        ins.GetComponent<UnityEngine.EventSystems.ICancelHandler>();
        // Built-in UI classes implement several of these interfaces at once. An Image matches
        // ICanvasElement through Graphic, matches IClippable, IMaskable and IMaterialModifier
        // through MaskableGraphic, and matches ILayoutElement on its own.
        ins.GetComponent<UnityEngine.UI.ICanvasElement>();
        ins.GetComponent<UnityEngine.ISerializationCallbackReceiver>();
        ins.GetComponent<UnityEngine.UI.ILayoutElement>();
        ins.GetComponent<UnityEngine.UI.IClippable>();
        ins.GetComponent<UnityEngine.UI.IMaskable>();
        ins.GetComponent<UnityEngine.UI.IMaterialModifier>();
        ins.GetComponent<UnityEngine.UI.IClipper>();
        ins.GetComponent<UnityEngine.UI.ILayoutGroup>();
        ins.GetComponent<UnityEngine.UI.ILayoutController>();
        ins.GetComponent<UnityEngine.UI.ILayoutSelfController>();
        ins.GetComponent<UnityEngine.UI.ILayoutIgnorer>();
        ins.GetComponent<UnityEngine.UI.IMeshModifier>();
        ins.GetComponent<I2.Loc.ILocalizationParamsManager>();
        // IComparable matches only a component that implements it. On an object with no such
        // component, the call returns null, which is dropped like every other result here.
        ins.GetComponent<System.IComparable>();
        ins.GetComponent<_PlanetEffect>();
        // This final line works like the other interface lookups. Being last means nothing,
        // because each call is independent and the method simply returns after it.
        ins.GetComponent<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>();
    }
}
