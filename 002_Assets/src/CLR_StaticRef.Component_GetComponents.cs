internal partial class CLR_StaticRef {
    /// <summary>
    /// Takes a component and calls GetComponents&lt;T&gt;() on it once for each type argument
    /// listed below, in source order, and discards every returned array. The method itself stores,
    /// returns and changes nothing. Each call looks only at the components on the same GameObject
    /// as ins, not at its children or parents. A null ins throws on the first call, so no later
    /// line runs, and an exception in any call likewise stops every call after it.
    /// </summary>
    public static void Method_Component_GetComponents(UnityEngine.Component ins) {
        // Each line is its own closed instantiation of the generic method, so adding or deleting a
        // line changes which GetComponents<T> instantiations this method body references. No line
        // reads another's result, so reordering lines changes no value, only which call would be
        // first to throw.
        ins.GetComponents<UnityEngine.Behaviour>();
        // When no component matches, the call yields an empty array rather than null, so a line
        // for a type the object lacks still runs and simply finds nothing.
        ins.GetComponents<UnityEngine.BillboardRenderer>();
        ins.GetComponents<UnityEngine.Camera>();
        ins.GetComponents<UnityEngine.FlareLayer>();
        ins.GetComponents<UnityEngine.OcclusionArea>();
        ins.GetComponents<UnityEngine.OcclusionPortal>();
        ins.GetComponents<UnityEngine.MeshFilter>();
        ins.GetComponents<UnityEngine.SkinnedMeshRenderer>();
        ins.GetComponents<UnityEngine.LensFlare>();
        // Renderer is the base class of several types listed here, such as MeshRenderer,
        // SkinnedMeshRenderer, SpriteRenderer, LineRenderer and TrailRenderer. On an object
        // carrying one MeshRenderer, this call and the MeshRenderer call therefore each return a
        // one-element array holding that same component.
        ins.GetComponents<UnityEngine.Renderer>();
        ins.GetComponents<UnityEngine.Projector>();
        ins.GetComponents<UnityEngine.Skybox>();
        ins.GetComponents<UnityEngine.TrailRenderer>();
        ins.GetComponents<UnityEngine.LineRenderer>();
        ins.GetComponents<UnityEngine.MeshRenderer>();
        ins.GetComponents<UnityEngine.GUIElement>();
        ins.GetComponents<UnityEngine.GUITexture>();
        ins.GetComponents<UnityEngine.GUILayer>();
        ins.GetComponents<UnityEngine.Light>();
        ins.GetComponents<UnityEngine.LightProbeGroup>();
        ins.GetComponents<UnityEngine.LightProbeProxyVolume>();
        ins.GetComponents<UnityEngine.LODGroup>();
        // GetComponents<T> matches derived types too. MonoBehaviour derives from Behaviour, so any
        // script component found here also appears in the Behaviour array above, next to built-in
        // Behaviour types such as Camera or Light.
        ins.GetComponents<UnityEngine.MonoBehaviour>();
        ins.GetComponents<UnityEngine.NetworkView>();
        // RectTransform derives from Transform, so a UI object's RectTransform is returned both
        // here and by the Transform call below. Every GameObject has a Transform, so that later
        // call returns at least one element for a live component.
        ins.GetComponents<UnityEngine.RectTransform>();
        ins.GetComponents<UnityEngine.ReflectionProbe>();
        ins.GetComponents<UnityEngine.SpriteRenderer>();
        ins.GetComponents<UnityEngine.Transform>();
        ins.GetComponents<UnityEngine.WindZone>();
        ins.GetComponents<UnityEngine.ParticleSystem>();
        ins.GetComponents<UnityEngine.ParticleSystemRenderer>();
        ins.GetComponents<UnityEngine.Rigidbody>();
        // Joint is the base of the joint types after it. Worked case: a GameObject with one
        // HingeJoint yields a one-element array here and from the HingeJoint call, and empty
        // arrays for SpringJoint, FixedJoint, CharacterJoint and ConfigurableJoint.
        ins.GetComponents<UnityEngine.Joint>();
        ins.GetComponents<UnityEngine.HingeJoint>();
        ins.GetComponents<UnityEngine.SpringJoint>();
        ins.GetComponents<UnityEngine.FixedJoint>();
        ins.GetComponents<UnityEngine.CharacterJoint>();
        ins.GetComponents<UnityEngine.ConfigurableJoint>();
        ins.GetComponents<UnityEngine.ConstantForce>();
        // Worked case: a GameObject holding only a Transform and a BoxCollider gets one element
        // from Collider and one from BoxCollider, and empty arrays from SphereCollider,
        // MeshCollider and CapsuleCollider. CharacterController, WheelCollider and TerrainCollider
        // also derive from Collider, so each of them is counted here as well.
        ins.GetComponents<UnityEngine.Collider>();
        ins.GetComponents<UnityEngine.BoxCollider>();
        ins.GetComponents<UnityEngine.SphereCollider>();
        ins.GetComponents<UnityEngine.MeshCollider>();
        ins.GetComponents<UnityEngine.CapsuleCollider>();
        ins.GetComponents<UnityEngine.CharacterController>();
        // The 2D physics types form their own hierarchy, apart from the 3D one. A BoxCollider2D
        // matches Collider2D but never Collider, so 2D and 3D lookups on the same object are
        // counted separately.
        ins.GetComponents<UnityEngine.CircleCollider2D>();
        ins.GetComponents<UnityEngine.BoxCollider2D>();
        // Joint2D and AnchoredJoint2D are bases of the concrete 2D joints below. A HingeJoint2D,
        // for example, is returned by its own call, by AnchoredJoint2D and by Joint2D, so a single
        // joint component can fill three arrays.
        ins.GetComponents<UnityEngine.Joint2D>();
        ins.GetComponents<UnityEngine.AreaEffector2D>();
        ins.GetComponents<UnityEngine.PlatformEffector2D>();
        ins.GetComponents<UnityEngine.Rigidbody2D>();
        ins.GetComponents<UnityEngine.Collider2D>();
        ins.GetComponents<UnityEngine.EdgeCollider2D>();
        ins.GetComponents<UnityEngine.CapsuleCollider2D>();
        ins.GetComponents<UnityEngine.PolygonCollider2D>();
        ins.GetComponents<UnityEngine.AnchoredJoint2D>();
        ins.GetComponents<UnityEngine.SpringJoint2D>();
        ins.GetComponents<UnityEngine.DistanceJoint2D>();
        ins.GetComponents<UnityEngine.FrictionJoint2D>();
        ins.GetComponents<UnityEngine.HingeJoint2D>();
        ins.GetComponents<UnityEngine.RelativeJoint2D>();
        ins.GetComponents<UnityEngine.SliderJoint2D>();
        ins.GetComponents<UnityEngine.TargetJoint2D>();
        ins.GetComponents<UnityEngine.FixedJoint2D>();
        ins.GetComponents<UnityEngine.WheelJoint2D>();
        ins.GetComponents<UnityEngine.PhysicsUpdateBehaviour2D>();
        ins.GetComponents<UnityEngine.ConstantForce2D>();
        // Effector2D is the base of the effector types around it, so an AreaEffector2D or a
        // PointEffector2D found by its own call is returned again here.
        ins.GetComponents<UnityEngine.Effector2D>();
        ins.GetComponents<UnityEngine.BuoyancyEffector2D>();
        ins.GetComponents<UnityEngine.PointEffector2D>();
        ins.GetComponents<UnityEngine.SurfaceEffector2D>();
        ins.GetComponents<UnityEngine.WheelCollider>();
        ins.GetComponents<UnityEngine.Cloth>();
        ins.GetComponents<UnityEngine.AI.NavMeshAgent>();
        ins.GetComponents<UnityEngine.AI.NavMeshObstacle>();
        ins.GetComponents<UnityEngine.AI.OffMeshLink>();
        // The audio listener, source and filter components are Behaviours, so each one found in
        // this group has already appeared in the Behaviour array at the top.
        ins.GetComponents<UnityEngine.AudioListener>();
        ins.GetComponents<UnityEngine.AudioSource>();
        ins.GetComponents<UnityEngine.AudioReverbZone>();
        ins.GetComponents<UnityEngine.AudioLowPassFilter>();
        ins.GetComponents<UnityEngine.AudioHighPassFilter>();
        ins.GetComponents<UnityEngine.AudioDistortionFilter>();
        ins.GetComponents<UnityEngine.AudioEchoFilter>();
        ins.GetComponents<UnityEngine.AudioChorusFilter>();
        ins.GetComponents<UnityEngine.AudioReverbFilter>();
        // Animation and Animator are unrelated types, so an object that only has an Animator
        // returns an empty array from the Animation call.
        ins.GetComponents<UnityEngine.Animation>();
        ins.GetComponents<UnityEngine.Animator>();
        ins.GetComponents<UnityEngine.Terrain>();
        ins.GetComponents<UnityEngine.Tree>();
        ins.GetComponents<UnityEngine.GUIText>();
        ins.GetComponents<UnityEngine.TextMesh>();
        // CanvasRenderer derives from Component, not Behaviour, so unlike Canvas and CanvasGroup
        // it never shows up in the Behaviour array.
        ins.GetComponents<UnityEngine.Canvas>();
        ins.GetComponents<UnityEngine.CanvasGroup>();
        ins.GetComponents<UnityEngine.CanvasRenderer>();
        ins.GetComponents<UnityEngine.TerrainCollider>();
        ins.GetComponents<UnityEngine.Networking.Match.NetworkMatch>();
        // Most of the event-system and UI classes that follow derive from UIBehaviour, which
        // derives from MonoBehaviour. A single Button component would therefore appear in the
        // MonoBehaviour, UIBehaviour, Selectable and Button arrays.
        ins.GetComponents<UnityEngine.EventSystems.EventSystem>();
        ins.GetComponents<UnityEngine.EventSystems.EventTrigger>();
        ins.GetComponents<UnityEngine.EventSystems.UIBehaviour>();
        ins.GetComponents<UnityEngine.EventSystems.BaseInput>();
        // BaseInputModule, PointerInputModule and StandaloneInputModule form a chain, so a
        // StandaloneInputModule is returned by all three calls. The same nesting holds for
        // BaseRaycaster with the two physics raycasters and with GraphicRaycaster further down.
        ins.GetComponents<UnityEngine.EventSystems.BaseInputModule>();
        ins.GetComponents<UnityEngine.EventSystems.PointerInputModule>();
        ins.GetComponents<UnityEngine.EventSystems.StandaloneInputModule>();
        ins.GetComponents<UnityEngine.EventSystems.BaseRaycaster>();
        ins.GetComponents<UnityEngine.EventSystems.Physics2DRaycaster>();
        ins.GetComponents<UnityEngine.EventSystems.PhysicsRaycaster>();
        ins.GetComponents<UnityEngine.UI.Button>();
        ins.GetComponents<UnityEngine.UI.Dropdown>();
        // Graphic, MaskableGraphic and the concrete Image, RawImage and Text classes nest the same
        // way. An Image matches Graphic, MaskableGraphic and Image, so three of these arrays share
        // that one component.
        ins.GetComponents<UnityEngine.UI.Graphic>();
        ins.GetComponents<UnityEngine.UI.GraphicRaycaster>();
        ins.GetComponents<UnityEngine.UI.Image>();
        ins.GetComponents<UnityEngine.UI.InputField>();
        ins.GetComponents<UnityEngine.UI.Mask>();
        ins.GetComponents<UnityEngine.UI.MaskableGraphic>();
        ins.GetComponents<UnityEngine.UI.RawImage>();
        ins.GetComponents<UnityEngine.UI.RectMask2D>();
        ins.GetComponents<UnityEngine.UI.Scrollbar>();
        ins.GetComponents<UnityEngine.UI.ScrollRect>();
        ins.GetComponents<UnityEngine.UI.Selectable>();
        ins.GetComponents<UnityEngine.UI.Slider>();
        ins.GetComponents<UnityEngine.UI.Text>();
        ins.GetComponents<UnityEngine.UI.Toggle>();
        ins.GetComponents<UnityEngine.UI.ToggleGroup>();
        ins.GetComponents<UnityEngine.UI.AspectRatioFitter>();
        ins.GetComponents<UnityEngine.UI.CanvasScaler>();
        ins.GetComponents<UnityEngine.UI.ContentSizeFitter>();
        // HorizontalOrVerticalLayoutGroup sits between LayoutGroup and both the horizontal and
        // vertical groups. GridLayoutGroup derives from LayoutGroup directly, so a grid matches
        // LayoutGroup but not HorizontalOrVerticalLayoutGroup.
        ins.GetComponents<UnityEngine.UI.GridLayoutGroup>();
        ins.GetComponents<UnityEngine.UI.HorizontalLayoutGroup>();
        ins.GetComponents<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
        ins.GetComponents<UnityEngine.UI.LayoutElement>();
        ins.GetComponents<UnityEngine.UI.LayoutGroup>();
        ins.GetComponents<UnityEngine.UI.VerticalLayoutGroup>();
        // BaseMeshEffect is the base of Shadow and PositionAsUV1, and Outline derives from Shadow.
        // An Outline component is therefore returned by the BaseMeshEffect, Shadow and Outline
        // calls.
        ins.GetComponents<UnityEngine.UI.BaseMeshEffect>();
        ins.GetComponents<UnityEngine.UI.Outline>();
        ins.GetComponents<UnityEngine.UI.PositionAsUV1>();
        ins.GetComponents<UnityEngine.UI.Shadow>();
        ins.GetComponents<BuglyInit>();
        ins.GetComponents<EZCameraShake.CameraShaker>();
        // These two CoroutineManager types share a simple name but sit in different namespaces, so
        // each must be written with its full name to pick the intended type.
        ins.GetComponents<I2.CoroutineManager>();
        ins.GetComponents<I2.Loc.CoroutineManager>();
        ins.GetComponents<I2.Loc.LanguageSource>();
        ins.GetComponents<I2.Loc.Localize>();
        ins.GetComponents<I2.Loc.LocalizeDropdown>();
        ins.GetComponents<I2.Loc.AutoChangeCultureInfo>();
        ins.GetComponents<I2.Loc.LocalizationParamsManager>();
        ins.GetComponents<I2.Loc.RegisterGlobalParameters>();
        ins.GetComponents<I2.Loc.ResourceManager>();
        ins.GetComponents<I2.Loc.SetLanguage>();
        ins.GetComponents<AudioManager>();
        ins.GetComponents<SoundTrigger>();
        ins.GetComponents<WeaponController>();
        ins.GetComponents<_BattleEffectSystem>();
        ins.GetComponents<_BattlePreload>();
        ins.GetComponents<_BattleShipUi>();
        ins.GetComponents<BlurBg>();
        ins.GetComponents<BlurEffect>();
        ins.GetComponents<ObjectGroup>();
        ins.GetComponents<_AssetsManager>();
        ins.GetComponents<__Game__>();
        ins.GetComponents<_ChangePlayerImg>();
        ins.GetComponents<_Login>();
        ins.GetComponents<_LoginBg>();
        ins.GetComponents<_LoginLogo>();
        ins.GetComponents<_Notice>();
        ins.GetComponents<_OpDirector>();
        ins.GetComponents<_ServerListItem>();
        ins.GetComponents<_ServerNotice>();
        ins.GetComponents<_StartAnimation>();
        ins.GetComponents<_SwitchServerList>();
        ins.GetComponents<AlwaysLookAtNextPosition>();
        ins.GetComponents<CameraShakerController>();
        ins.GetComponents<Delay>();
        ins.GetComponents<DelayDestroy>();
        ins.GetComponents<EffectOrderUtil>();
        ins.GetComponents<EffectTextGradient>();
        ins.GetComponents<ModelAlpha>();
        ins.GetComponents<MovingTracker>();
        ins.GetComponents<Orbit2D>();
        ins.GetComponents<PrefabLightmapData>();
        ins.GetComponents<ShipDie>();
        ins.GetComponents<StarFlickering_world>();
        ins.GetComponents<TouchRotateModel>();
        ins.GetComponents<UIDepth>();
        ins.GetComponents<_AnimationRandomDelay>();
        ins.GetComponents<_AnimatorContinueOnEnable>();
        ins.GetComponents<_BillBoard>();
        ins.GetComponents<_BillBoard_UpdatePerFrame>();
        ins.GetComponents<_CameraMove>();
        ins.GetComponents<_CameraMove_Galaxy>();
        ins.GetComponents<_ItemVisibleSetting>();
        ins.GetComponents<_WorldTouchPanel>();
        ins.GetComponents<TimeManager>();
        ins.GetComponents<TouchDrag>();
        ins.GetComponents<UpdateManager>();
        ins.GetComponents<_CityTouchMove>();
        ins.GetComponents<_Downloader>();
        ins.GetComponents<_ModelClickable>();
        ins.GetComponents<_SubTitle>();
        ins.GetComponents<CameraToSpaceScroll>();
        ins.GetComponents<_LightPotRunner>();
        ins.GetComponents<_PirateAnim>();
        ins.GetComponents<_TextCountNum>();
        ins.GetComponents<_TextCountNumber>();
        ins.GetComponents<_TextCountTime>();
        ins.GetComponents<SetGridVisible>();
        ins.GetComponents<ImageShine>();
        ins.GetComponents<_SBG_broadcast>();
        ins.GetComponents<_SBG_fleetShip>();
        ins.GetComponents<_SBG_joinPanel>();
        ins.GetComponents<_SBG_planetPanel>();
        ins.GetComponents<_SpaceBattleGuide>();
        ins.GetComponents<_AreaBoard>();
        ins.GetComponents<_BaseWarpEffectControl>();
        ins.GetComponents<_FleetLine>();
        ins.GetComponents<_GalaxyRotate>();
        ins.GetComponents<_Galaxy_NameTag>();
        ins.GetComponents<_SpaceScroll>();
        ins.GetComponents<_WorldMeteor>();
        ins.GetComponents<HelloWorld>();
        ins.GetComponents<Invocation>();
        ins.GetComponents<DelegateDemo>();
        ins.GetComponents<Inheritance>();
        ins.GetComponents<CLRRedirectionDemo>();
        ins.GetComponents<CoroutineDemo>();
        // MonoBehaviourAdapter.Adaptor is a nested type named through its outer type. It is looked
        // up like any other type argument, matching components of that type or its subclasses.
        ins.GetComponents<MonoBehaviourAdapter.Adaptor>();
        ins.GetComponents<MonoBehaviourDemo>();
        ins.GetComponents<ReflectionDemo>();
        ins.GetComponents<LitJsonDemo>();
        ins.GetComponents<ValueTypeBindingDemo>();
        ins.GetComponents<CameraManager>();
        ins.GetComponents<_Scheduler>();
        ins.GetComponents<FeatureSwitch>();
        ins.GetComponents<_LoadingProfiler>();
        ins.GetComponents<QuickLocalize>();
        ins.GetComponents<_JDHttp>();
        ins.GetComponents<_JDSocketManager>();
        ins.GetComponents<_NetworkLoading>();
        ins.GetComponents<_TouchBlockLayer>();
        ins.GetComponents<LocalAccount>();
        ins.GetComponents<SDKInterface>();
        ins.GetComponents<CameraAdapt>();
        ins.GetComponents<ContinuousSlider>();
        ins.GetComponents<UnityEngine.UI.EmptyButton>();
        ins.GetComponents<InputFieldLimit>();
        ins.GetComponents<JDCanvasScaler>();
        ins.GetComponents<Text4Coord>();
        ins.GetComponents<TextUnderLine>();
        ins.GetComponents<UIPolygon>();
        ins.GetComponents<CameraRotateRound>();
        ins.GetComponents<_AlertError>();
        ins.GetComponents<_AlertLoading>();
        ins.GetComponents<_AlertOk>();
        ins.GetComponents<_AlertYesNo>();
        ins.GetComponents<_AlertYesNoWithPrompt>();
        ins.GetComponents<_FpsCounter>();
        ins.GetComponents<_Hint>();
        ins.GetComponents<_HintOld>();
        ins.GetComponents<_ListItem>();
        ins.GetComponents<_ListView>();
        ins.GetComponents<TestTemplate>();
        // From here the type arguments are interfaces, which GetComponents<T> accepts, returning
        // each component on the object that implements the interface. Transform implements
        // System.Collections.IEnumerable, so this call returns at least the object's Transform.
        ins.GetComponents<System.Collections.IEnumerable>();
        ins.GetComponents<UnityEngine.ICanvasRaycastFilter>();
        // IEventSystemHandler is the base interface of each pointer, drag, selection and submit
        // handler interface listed around it. A component implementing IPointerClickHandler, such
        // as Button, is therefore also returned here.
        ins.GetComponents<UnityEngine.EventSystems.IPointerEnterHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IEventSystemHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IPointerExitHandler>();
        // Selectable implements the enter, exit, down, up, select, deselect and move handler
        // interfaces, so one Selectable appears in each of those seven arrays.
        ins.GetComponents<UnityEngine.EventSystems.IPointerDownHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IPointerUpHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IPointerClickHandler>();
        // ScrollRect implements the potential-drag, begin-drag, drag, end-drag and scroll handler
        // interfaces, so one ScrollRect is returned by each of those five calls.
        ins.GetComponents<UnityEngine.EventSystems.IInitializePotentialDragHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IBeginDragHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IDragHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IEndDragHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IDropHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IScrollHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IUpdateSelectedHandler>();
        ins.GetComponents<UnityEngine.EventSystems.ISelectHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IDeselectHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IMoveHandler>();
        ins.GetComponents<UnityEngine.EventSystems.ISubmitHandler>();
        ins.GetComponents<UnityEngine.EventSystems.ICancelHandler>();
        // Graphic implements ICanvasElement, and MaskableGraphic adds IClippable, IMaskable and
        // IMaterialModifier. One Image can therefore appear in all four of those arrays at once.
        ins.GetComponents<UnityEngine.UI.ICanvasElement>();
        ins.GetComponents<UnityEngine.ISerializationCallbackReceiver>();
        ins.GetComponents<UnityEngine.UI.ILayoutElement>();
        ins.GetComponents<UnityEngine.UI.IClippable>();
        ins.GetComponents<UnityEngine.UI.IMaskable>();
        ins.GetComponents<UnityEngine.UI.IMaterialModifier>();
        // IClipper is implemented by RectMask2D. ILayoutGroup and ILayoutSelfController both
        // extend ILayoutController, so layout groups, ContentSizeFitter and AspectRatioFitter all
        // land in the ILayoutController array.
        ins.GetComponents<UnityEngine.UI.IClipper>();
        ins.GetComponents<UnityEngine.UI.ILayoutGroup>();
        ins.GetComponents<UnityEngine.UI.ILayoutController>();
        ins.GetComponents<UnityEngine.UI.ILayoutSelfController>();
        // ILayoutIgnorer is implemented by LayoutElement, which also matches the ILayoutElement
        // call above.
        ins.GetComponents<UnityEngine.UI.ILayoutIgnorer>();
        // IMeshModifier is implemented by BaseMeshEffect, so every Shadow, Outline or
        // PositionAsUV1 found earlier is returned again here.
        ins.GetComponents<UnityEngine.UI.IMeshModifier>();
        ins.GetComponents<I2.Loc.ILocalizationParamsManager>();
        // A component is returned here only if its own type, or a base of it, implements
        // System.IComparable.
        ins.GetComponents<System.IComparable>();
        ins.GetComponents<_PlanetEffect>();
        // Being the last call, this lookup runs only if every call before it finished without
        // throwing.
        ins.GetComponents<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>();
    }
}
