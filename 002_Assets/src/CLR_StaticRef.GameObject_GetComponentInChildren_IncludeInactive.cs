internal partial class CLR_StaticRef {
    /// <summary>
    /// Calls GameObject.GetComponentInChildren&lt;T&gt;(bool) once for each listed type on the same
    /// GameObject, then returns nothing. Every result is discarded, so the method keeps no state.
    /// Its lasting effect is at compile time: this assembly references each closed instantiation
    /// GetComponentInChildren&lt;T&gt; for these T. The bool parameter is never read, and every
    /// call passes the literal false for includeInactive. If ins is a null reference, the first
    /// call throws NullReferenceException and no later call runs.
    /// </summary>
    public static void Method_GameObject_GetComponentInChildren(UnityEngine.GameObject ins, bool arg_0) {
        // With includeInactive false, Unity searches ins first and then its descendants, depth
        // first. It returns the first component assignable to T that sits on an active GameObject,
        // or null when none matches. Behaviour is a base class, so any component derived from it,
        // including every MonoBehaviour further down, satisfies this lookup.
        ins.GetComponentInChildren<UnityEngine.Behaviour>(false);
        ins.GetComponentInChildren<UnityEngine.BillboardRenderer>(false);
        ins.GetComponentInChildren<UnityEngine.Camera>(false);
        ins.GetComponentInChildren<UnityEngine.FlareLayer>(false);
        ins.GetComponentInChildren<UnityEngine.OcclusionArea>(false);
        ins.GetComponentInChildren<UnityEngine.OcclusionPortal>(false);
        ins.GetComponentInChildren<UnityEngine.MeshFilter>(false);
        ins.GetComponentInChildren<UnityEngine.SkinnedMeshRenderer>(false);
        ins.GetComponentInChildren<UnityEngine.LensFlare>(false);
        // Renderer is the base of the MeshRenderer, SkinnedMeshRenderer, LineRenderer,
        // TrailRenderer and SpriteRenderer lookups. Take an active hierarchy whose only renderer
        // is one MeshRenderer on a child: this call and the MeshRenderer call both return that
        // same component. Both calls are still needed, because T = Renderer and T = MeshRenderer
        // are separate closed instantiations, and deleting either one drops that reference.
        ins.GetComponentInChildren<UnityEngine.Renderer>(false);
        ins.GetComponentInChildren<UnityEngine.Projector>(false);
        ins.GetComponentInChildren<UnityEngine.Skybox>(false);
        ins.GetComponentInChildren<UnityEngine.TrailRenderer>(false);
        ins.GetComponentInChildren<UnityEngine.LineRenderer>(false);
        ins.GetComponentInChildren<UnityEngine.MeshRenderer>(false);
        ins.GetComponentInChildren<UnityEngine.GUIElement>(false);
        ins.GetComponentInChildren<UnityEngine.GUITexture>(false);
        ins.GetComponentInChildren<UnityEngine.GUILayer>(false);
        ins.GetComponentInChildren<UnityEngine.Light>(false);
        ins.GetComponentInChildren<UnityEngine.LightProbeGroup>(false);
        ins.GetComponentInChildren<UnityEngine.LightProbeProxyVolume>(false);
        ins.GetComponentInChildren<UnityEngine.LODGroup>(false);
        // MonoBehaviour derives from Behaviour, so every result here would also satisfy the
        // Behaviour lookup. Scripts from the project's own namespaces further down are matched by
        // this call as well, provided they derive from MonoBehaviour.
        ins.GetComponentInChildren<UnityEngine.MonoBehaviour>(false);
        ins.GetComponentInChildren<UnityEngine.NetworkView>(false);
        // RectTransform derives from Transform. On an active UI object, this call and the
        // Transform call below can return the same component. On a plain 3D object without a
        // RectTransform in its hierarchy, only the Transform call finds anything.
        ins.GetComponentInChildren<UnityEngine.RectTransform>(false);
        ins.GetComponentInChildren<UnityEngine.ReflectionProbe>(false);
        ins.GetComponentInChildren<UnityEngine.SpriteRenderer>(false);
        // Every GameObject carries a Transform. When ins is itself active, this search is
        // satisfied by ins's own Transform at its first step and never descends into the children.
        // It returns null only when nothing on the searched path is active.
        ins.GetComponentInChildren<UnityEngine.Transform>(false);
        ins.GetComponentInChildren<UnityEngine.WindZone>(false);
        ins.GetComponentInChildren<UnityEngine.ParticleSystem>(false);
        ins.GetComponentInChildren<UnityEngine.ParticleSystemRenderer>(false);
        ins.GetComponentInChildren<UnityEngine.Rigidbody>(false);
        // The HingeJoint, SpringJoint, FixedJoint, CharacterJoint and ConfigurableJoint lookups
        // that follow all derive from Joint. Any of those components found below would also be a
        // valid result of this call.
        ins.GetComponentInChildren<UnityEngine.Joint>(false);
        ins.GetComponentInChildren<UnityEngine.HingeJoint>(false);
        ins.GetComponentInChildren<UnityEngine.SpringJoint>(false);
        ins.GetComponentInChildren<UnityEngine.FixedJoint>(false);
        ins.GetComponentInChildren<UnityEngine.CharacterJoint>(false);
        ins.GetComponentInChildren<UnityEngine.ConfigurableJoint>(false);
        ins.GetComponentInChildren<UnityEngine.ConstantForce>(false);
        // 3D colliders and 2D colliders are separate class trees. This Collider call never returns
        // a BoxCollider2D or CircleCollider2D, and the Collider2D call below never returns a
        // BoxCollider or MeshCollider. CharacterController and WheelCollider derive from Collider,
        // so this lookup can return them too.
        ins.GetComponentInChildren<UnityEngine.Collider>(false);
        ins.GetComponentInChildren<UnityEngine.BoxCollider>(false);
        ins.GetComponentInChildren<UnityEngine.SphereCollider>(false);
        ins.GetComponentInChildren<UnityEngine.MeshCollider>(false);
        ins.GetComponentInChildren<UnityEngine.CapsuleCollider>(false);
        ins.GetComponentInChildren<UnityEngine.CharacterController>(false);
        ins.GetComponentInChildren<UnityEngine.CircleCollider2D>(false);
        ins.GetComponentInChildren<UnityEngine.BoxCollider2D>(false);
        ins.GetComponentInChildren<UnityEngine.Joint2D>(false);
        ins.GetComponentInChildren<UnityEngine.AreaEffector2D>(false);
        ins.GetComponentInChildren<UnityEngine.PlatformEffector2D>(false);
        ins.GetComponentInChildren<UnityEngine.Rigidbody2D>(false);
        // Collider2D is the base of the Box, Circle, Edge, Capsule and Polygon 2D collider lookups
        // around it. Those specific lookups each match only their own class or subclasses of it.
        ins.GetComponentInChildren<UnityEngine.Collider2D>(false);
        ins.GetComponentInChildren<UnityEngine.EdgeCollider2D>(false);
        ins.GetComponentInChildren<UnityEngine.CapsuleCollider2D>(false);
        ins.GetComponentInChildren<UnityEngine.PolygonCollider2D>(false);
        // AnchoredJoint2D and Joint2D are bases for the 2D joint lookups that follow. A found
        // SpringJoint2D, for example, satisfies SpringJoint2D, AnchoredJoint2D and Joint2D alike.
        ins.GetComponentInChildren<UnityEngine.AnchoredJoint2D>(false);
        ins.GetComponentInChildren<UnityEngine.SpringJoint2D>(false);
        ins.GetComponentInChildren<UnityEngine.DistanceJoint2D>(false);
        ins.GetComponentInChildren<UnityEngine.FrictionJoint2D>(false);
        ins.GetComponentInChildren<UnityEngine.HingeJoint2D>(false);
        ins.GetComponentInChildren<UnityEngine.RelativeJoint2D>(false);
        ins.GetComponentInChildren<UnityEngine.SliderJoint2D>(false);
        ins.GetComponentInChildren<UnityEngine.TargetJoint2D>(false);
        ins.GetComponentInChildren<UnityEngine.FixedJoint2D>(false);
        ins.GetComponentInChildren<UnityEngine.WheelJoint2D>(false);
        ins.GetComponentInChildren<UnityEngine.PhysicsUpdateBehaviour2D>(false);
        ins.GetComponentInChildren<UnityEngine.ConstantForce2D>(false);
        // Effector2D is the shared base of the area, buoyancy, platform, point and surface
        // effector lookups. This call returns whichever of them the depth-first search reaches
        // first.
        ins.GetComponentInChildren<UnityEngine.Effector2D>(false);
        ins.GetComponentInChildren<UnityEngine.BuoyancyEffector2D>(false);
        ins.GetComponentInChildren<UnityEngine.PointEffector2D>(false);
        ins.GetComponentInChildren<UnityEngine.SurfaceEffector2D>(false);
        ins.GetComponentInChildren<UnityEngine.WheelCollider>(false);
        ins.GetComponentInChildren<UnityEngine.Cloth>(false);
        // These types live in the UnityEngine.AI namespace and are written fully qualified, like
        // every other type in this method. The file declares no using directives, so each name
        // must carry its namespace.
        ins.GetComponentInChildren<UnityEngine.AI.NavMeshAgent>(false);
        ins.GetComponentInChildren<UnityEngine.AI.NavMeshObstacle>(false);
        ins.GetComponentInChildren<UnityEngine.AI.OffMeshLink>(false);
        ins.GetComponentInChildren<UnityEngine.AudioListener>(false);
        ins.GetComponentInChildren<UnityEngine.AudioSource>(false);
        ins.GetComponentInChildren<UnityEngine.AudioReverbZone>(false);
        ins.GetComponentInChildren<UnityEngine.AudioLowPassFilter>(false);
        ins.GetComponentInChildren<UnityEngine.AudioHighPassFilter>(false);
        ins.GetComponentInChildren<UnityEngine.AudioDistortionFilter>(false);
        ins.GetComponentInChildren<UnityEngine.AudioEchoFilter>(false);
        ins.GetComponentInChildren<UnityEngine.AudioChorusFilter>(false);
        // The audio filter lookups match only their own exact class or its subclasses, so each
        // needs its own line. An AudioSource found above says nothing about whether a filter
        // exists on the same object.
        ins.GetComponentInChildren<UnityEngine.AudioReverbFilter>(false);
        ins.GetComponentInChildren<UnityEngine.Animation>(false);
        ins.GetComponentInChildren<UnityEngine.Animator>(false);
        ins.GetComponentInChildren<UnityEngine.Terrain>(false);
        ins.GetComponentInChildren<UnityEngine.Tree>(false);
        ins.GetComponentInChildren<UnityEngine.GUIText>(false);
        ins.GetComponentInChildren<UnityEngine.TextMesh>(false);
        ins.GetComponentInChildren<UnityEngine.Canvas>(false);
        ins.GetComponentInChildren<UnityEngine.CanvasGroup>(false);
        ins.GetComponentInChildren<UnityEngine.CanvasRenderer>(false);
        ins.GetComponentInChildren<UnityEngine.TerrainCollider>(false);
        ins.GetComponentInChildren<UnityEngine.Networking.Match.NetworkMatch>(false);
        // The EventSystems types start here. BaseInputModule is the base of PointerInputModule,
        // which is the base of StandaloneInputModule. BaseRaycaster is the base of both
        // PhysicsRaycaster and Physics2DRaycaster.
        ins.GetComponentInChildren<UnityEngine.EventSystems.EventSystem>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.EventTrigger>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.UIBehaviour>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.BaseInput>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.BaseInputModule>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.PointerInputModule>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.StandaloneInputModule>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.BaseRaycaster>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.Physics2DRaycaster>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.PhysicsRaycaster>(false);
        // Button, Dropdown, InputField, Scrollbar, ScrollRect's bars, Slider and Toggle derive
        // from Selectable. The Selectable lookup below can therefore return any of them.
        ins.GetComponentInChildren<UnityEngine.UI.Button>(false);
        ins.GetComponentInChildren<UnityEngine.UI.Dropdown>(false);
        // Graphic is the base of MaskableGraphic, which Image, RawImage and Text derive from. A
        // found Text component satisfies all three of those lookups.
        ins.GetComponentInChildren<UnityEngine.UI.Graphic>(false);
        ins.GetComponentInChildren<UnityEngine.UI.GraphicRaycaster>(false);
        ins.GetComponentInChildren<UnityEngine.UI.Image>(false);
        ins.GetComponentInChildren<UnityEngine.UI.InputField>(false);
        ins.GetComponentInChildren<UnityEngine.UI.Mask>(false);
        ins.GetComponentInChildren<UnityEngine.UI.MaskableGraphic>(false);
        ins.GetComponentInChildren<UnityEngine.UI.RawImage>(false);
        ins.GetComponentInChildren<UnityEngine.UI.RectMask2D>(false);
        ins.GetComponentInChildren<UnityEngine.UI.Scrollbar>(false);
        ins.GetComponentInChildren<UnityEngine.UI.ScrollRect>(false);
        ins.GetComponentInChildren<UnityEngine.UI.Selectable>(false);
        ins.GetComponentInChildren<UnityEngine.UI.Slider>(false);
        ins.GetComponentInChildren<UnityEngine.UI.Text>(false);
        ins.GetComponentInChildren<UnityEngine.UI.Toggle>(false);
        ins.GetComponentInChildren<UnityEngine.UI.ToggleGroup>(false);
        ins.GetComponentInChildren<UnityEngine.UI.AspectRatioFitter>(false);
        ins.GetComponentInChildren<UnityEngine.UI.CanvasScaler>(false);
        ins.GetComponentInChildren<UnityEngine.UI.ContentSizeFitter>(false);
        // The layout lookups overlap: Horizontal and Vertical layout groups derive from
        // HorizontalOrVerticalLayoutGroup, which derives from LayoutGroup, as GridLayoutGroup
        // does. So an active VerticalLayoutGroup satisfies four of these calls.
        ins.GetComponentInChildren<UnityEngine.UI.GridLayoutGroup>(false);
        ins.GetComponentInChildren<UnityEngine.UI.HorizontalLayoutGroup>(false);
        ins.GetComponentInChildren<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(false);
        ins.GetComponentInChildren<UnityEngine.UI.LayoutElement>(false);
        ins.GetComponentInChildren<UnityEngine.UI.LayoutGroup>(false);
        ins.GetComponentInChildren<UnityEngine.UI.VerticalLayoutGroup>(false);
        // BaseMeshEffect is the base of Shadow and PositionAsUV1, and Outline derives from Shadow.
        // An Outline component therefore satisfies the Outline, Shadow and BaseMeshEffect lookups.
        ins.GetComponentInChildren<UnityEngine.UI.BaseMeshEffect>(false);
        ins.GetComponentInChildren<UnityEngine.UI.Outline>(false);
        ins.GetComponentInChildren<UnityEngine.UI.PositionAsUV1>(false);
        ins.GetComponentInChildren<UnityEngine.UI.Shadow>(false);
        // From here the types carry no UnityEngine prefix. They are resolved from the global
        // namespace or from the namespace written before the dot. GetComponentInChildren<T> places
        // no constraint on T, which is why interface types can appear further down.
        ins.GetComponentInChildren<BuglyInit>(false);
        ins.GetComponentInChildren<EZCameraShake.CameraShaker>(false);
        ins.GetComponentInChildren<I2.CoroutineManager>(false);
        // Two types with the same simple name in different namespaces are distinct types. Each
        // gets its own instantiation, so one of these calls cannot stand in for the other.
        ins.GetComponentInChildren<I2.Loc.CoroutineManager>(false);
        ins.GetComponentInChildren<I2.Loc.LanguageSource>(false);
        ins.GetComponentInChildren<I2.Loc.Localize>(false);
        ins.GetComponentInChildren<I2.Loc.LocalizeDropdown>(false);
        ins.GetComponentInChildren<I2.Loc.AutoChangeCultureInfo>(false);
        ins.GetComponentInChildren<I2.Loc.LocalizationParamsManager>(false);
        ins.GetComponentInChildren<I2.Loc.RegisterGlobalParameters>(false);
        ins.GetComponentInChildren<I2.Loc.ResourceManager>(false);
        ins.GetComponentInChildren<I2.Loc.SetLanguage>(false);
        ins.GetComponentInChildren<AudioManager>(false);
        ins.GetComponentInChildren<SoundTrigger>(false);
        ins.GetComponentInChildren<WeaponController>(false);
        // Names with leading underscores are used exactly as declared. Renaming any of these types
        // means updating this line, or the method no longer compiles.
        ins.GetComponentInChildren<_BattleEffectSystem>(false);
        ins.GetComponentInChildren<_BattlePreload>(false);
        ins.GetComponentInChildren<_BattleShipUi>(false);
        ins.GetComponentInChildren<BlurBg>(false);
        ins.GetComponentInChildren<BlurEffect>(false);
        ins.GetComponentInChildren<ObjectGroup>(false);
        ins.GetComponentInChildren<_AssetsManager>(false);
        ins.GetComponentInChildren<__Game__>(false);
        ins.GetComponentInChildren<_ChangePlayerImg>(false);
        ins.GetComponentInChildren<_Login>(false);
        ins.GetComponentInChildren<_LoginBg>(false);
        ins.GetComponentInChildren<_LoginLogo>(false);
        ins.GetComponentInChildren<_Notice>(false);
        ins.GetComponentInChildren<_OpDirector>(false);
        ins.GetComponentInChildren<_ServerListItem>(false);
        ins.GetComponentInChildren<_ServerNotice>(false);
        ins.GetComponentInChildren<_StartAnimation>(false);
        ins.GetComponentInChildren<_SwitchServerList>(false);
        ins.GetComponentInChildren<AlwaysLookAtNextPosition>(false);
        ins.GetComponentInChildren<CameraShakerController>(false);
        ins.GetComponentInChildren<Delay>(false);
        ins.GetComponentInChildren<DelayDestroy>(false);
        ins.GetComponentInChildren<EffectOrderUtil>(false);
        ins.GetComponentInChildren<EffectTextGradient>(false);
        ins.GetComponentInChildren<ModelAlpha>(false);
        ins.GetComponentInChildren<MovingTracker>(false);
        ins.GetComponentInChildren<Orbit2D>(false);
        ins.GetComponentInChildren<PrefabLightmapData>(false);
        ins.GetComponentInChildren<ShipDie>(false);
        ins.GetComponentInChildren<StarFlickering_world>(false);
        ins.GetComponentInChildren<TouchRotateModel>(false);
        ins.GetComponentInChildren<UIDepth>(false);
        ins.GetComponentInChildren<_AnimationRandomDelay>(false);
        ins.GetComponentInChildren<_AnimatorContinueOnEnable>(false);
        ins.GetComponentInChildren<_BillBoard>(false);
        ins.GetComponentInChildren<_BillBoard_UpdatePerFrame>(false);
        ins.GetComponentInChildren<_CameraMove>(false);
        ins.GetComponentInChildren<_CameraMove_Galaxy>(false);
        ins.GetComponentInChildren<_ItemVisibleSetting>(false);
        ins.GetComponentInChildren<_WorldTouchPanel>(false);
        ins.GetComponentInChildren<TimeManager>(false);
        ins.GetComponentInChildren<TouchDrag>(false);
        ins.GetComponentInChildren<UpdateManager>(false);
        ins.GetComponentInChildren<_CityTouchMove>(false);
        ins.GetComponentInChildren<_Downloader>(false);
        ins.GetComponentInChildren<_ModelClickable>(false);
        ins.GetComponentInChildren<_SubTitle>(false);
        ins.GetComponentInChildren<CameraToSpaceScroll>(false);
        ins.GetComponentInChildren<_LightPotRunner>(false);
        ins.GetComponentInChildren<_PirateAnim>(false);
        ins.GetComponentInChildren<_TextCountNum>(false);
        ins.GetComponentInChildren<_TextCountNumber>(false);
        ins.GetComponentInChildren<_TextCountTime>(false);
        ins.GetComponentInChildren<SetGridVisible>(false);
        ins.GetComponentInChildren<ImageShine>(false);
        ins.GetComponentInChildren<_SBG_broadcast>(false);
        ins.GetComponentInChildren<_SBG_fleetShip>(false);
        ins.GetComponentInChildren<_SBG_joinPanel>(false);
        ins.GetComponentInChildren<_SBG_planetPanel>(false);
        ins.GetComponentInChildren<_SpaceBattleGuide>(false);
        ins.GetComponentInChildren<_AreaBoard>(false);
        ins.GetComponentInChildren<_BaseWarpEffectControl>(false);
        ins.GetComponentInChildren<_FleetLine>(false);
        ins.GetComponentInChildren<_GalaxyRotate>(false);
        ins.GetComponentInChildren<_Galaxy_NameTag>(false);
        ins.GetComponentInChildren<_SpaceScroll>(false);
        ins.GetComponentInChildren<_WorldMeteor>(false);
        ins.GetComponentInChildren<HelloWorld>(false);
        ins.GetComponentInChildren<Invocation>(false);
        ins.GetComponentInChildren<DelegateDemo>(false);
        ins.GetComponentInChildren<Inheritance>(false);
        ins.GetComponentInChildren<CLRRedirectionDemo>(false);
        ins.GetComponentInChildren<CoroutineDemo>(false);
        // Adaptor is a type nested inside MonoBehaviourAdapter, so it is written with the outer
        // type as qualifier. The same lookup rules apply to it as to the top-level types.
        ins.GetComponentInChildren<MonoBehaviourAdapter.Adaptor>(false);
        ins.GetComponentInChildren<MonoBehaviourDemo>(false);
        ins.GetComponentInChildren<ReflectionDemo>(false);
        ins.GetComponentInChildren<LitJsonDemo>(false);
        ins.GetComponentInChildren<ValueTypeBindingDemo>(false);
        ins.GetComponentInChildren<CameraManager>(false);
        ins.GetComponentInChildren<_Scheduler>(false);
        ins.GetComponentInChildren<FeatureSwitch>(false);
        ins.GetComponentInChildren<_LoadingProfiler>(false);
        ins.GetComponentInChildren<QuickLocalize>(false);
        ins.GetComponentInChildren<_JDHttp>(false);
        ins.GetComponentInChildren<_JDSocketManager>(false);
        ins.GetComponentInChildren<_NetworkLoading>(false);
        ins.GetComponentInChildren<_TouchBlockLayer>(false);
        ins.GetComponentInChildren<LocalAccount>(false);
        ins.GetComponentInChildren<SDKInterface>(false);
        ins.GetComponentInChildren<CameraAdapt>(false);
        ins.GetComponentInChildren<ContinuousSlider>(false);
        // This type is written under the UnityEngine.UI namespace like the stock UI types above.
        // It resolves only if a type with that full name exists, so moving it to another namespace
        // requires changing this line.
        ins.GetComponentInChildren<UnityEngine.UI.EmptyButton>(false);
        ins.GetComponentInChildren<InputFieldLimit>(false);
        ins.GetComponentInChildren<JDCanvasScaler>(false);
        ins.GetComponentInChildren<Text4Coord>(false);
        ins.GetComponentInChildren<TextUnderLine>(false);
        ins.GetComponentInChildren<UIPolygon>(false);
        ins.GetComponentInChildren<CameraRotateRound>(false);
        ins.GetComponentInChildren<_AlertError>(false);
        ins.GetComponentInChildren<_AlertLoading>(false);
        ins.GetComponentInChildren<_AlertOk>(false);
        ins.GetComponentInChildren<_AlertYesNo>(false);
        ins.GetComponentInChildren<_AlertYesNoWithPrompt>(false);
        ins.GetComponentInChildren<_FpsCounter>(false);
        ins.GetComponentInChildren<_Hint>(false);
        ins.GetComponentInChildren<_HintOld>(false);
        ins.GetComponentInChildren<_ListItem>(false);
        ins.GetComponentInChildren<_ListView>(false);
        ins.GetComponentInChildren<TestTemplate>(false);
        // For an interface T, the search returns the first component on an active GameObject whose
        // class implements it. Transform implements System.Collections.IEnumerable to enumerate
        // its children. So on an active ins, this call returns ins's own Transform at the first
        // step, just like the Transform lookup.
        ins.GetComponentInChildren<System.Collections.IEnumerable>(false);
        // ICanvasRaycastFilter matches any component implementing it. If none in the hierarchy
        // does, the result is null, and no exception is raised merely because nothing matched.
        ins.GetComponentInChildren<UnityEngine.ICanvasRaycastFilter>(false);
        // The pointer, drag, drop, scroll, select, move, submit and cancel handler interfaces
        // listed here all extend IEventSystemHandler. A component implementing
        // IPointerClickHandler is therefore also found by the IEventSystemHandler lookup.
        ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerEnterHandler>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.IEventSystemHandler>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerExitHandler>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerDownHandler>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerUpHandler>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.IPointerClickHandler>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.IInitializePotentialDragHandler>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.IBeginDragHandler>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.IDragHandler>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.IEndDragHandler>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.IDropHandler>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.IScrollHandler>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.IUpdateSelectedHandler>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.ISelectHandler>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.IDeselectHandler>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.IMoveHandler>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.ISubmitHandler>(false);
        ins.GetComponentInChildren<UnityEngine.EventSystems.ICancelHandler>(false);
        // These UI interfaces overlap with the classes above. For example, LayoutGroup implements
        // ILayoutElement and ILayoutGroup, and ILayoutGroup extends ILayoutController. An active
        // layout group thus satisfies several of these calls.
        ins.GetComponentInChildren<UnityEngine.UI.ICanvasElement>(false);
        ins.GetComponentInChildren<UnityEngine.ISerializationCallbackReceiver>(false);
        ins.GetComponentInChildren<UnityEngine.UI.ILayoutElement>(false);
        ins.GetComponentInChildren<UnityEngine.UI.IClippable>(false);
        ins.GetComponentInChildren<UnityEngine.UI.IMaskable>(false);
        ins.GetComponentInChildren<UnityEngine.UI.IMaterialModifier>(false);
        ins.GetComponentInChildren<UnityEngine.UI.IClipper>(false);
        ins.GetComponentInChildren<UnityEngine.UI.ILayoutGroup>(false);
        ins.GetComponentInChildren<UnityEngine.UI.ILayoutController>(false);
        ins.GetComponentInChildren<UnityEngine.UI.ILayoutSelfController>(false);
        ins.GetComponentInChildren<UnityEngine.UI.ILayoutIgnorer>(false);
        ins.GetComponentInChildren<UnityEngine.UI.IMeshModifier>(false);
        // The interface lookups from other namespaces follow the same rule. A component is
        // returned only if its class implements the interface and it sits on an active GameObject
        // in the searched hierarchy.
        ins.GetComponentInChildren<I2.Loc.ILocalizationParamsManager>(false);
        // System.IComparable matches any component whose class implements it. When none does, the
        // call yields null, which is discarded like every other result here.
        ins.GetComponentInChildren<System.IComparable>(false);
        ins.GetComponentInChildren<_PlanetEffect>(false);
        // This is the last lookup. It is written with the full ILRuntime namespace path exactly as
        // declared there. After it the method returns with every result discarded, so callers
        // receive nothing back whichever components were or were not found.
        ins.GetComponentInChildren<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>(false);
    }
}
