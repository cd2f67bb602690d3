internal partial class CLR_StaticRef {
    /// <summary>
    /// Runs GameObject.GetComponents&lt;T&gt;(List&lt;T&gt;) on ins once per listed type argument,
    /// 296 calls in a fixed sequence, each with its own newly built empty List&lt;T&gt;. Nothing is
    /// returned, and no list is stored or handed on. Each list, with whatever components it
    /// received, becomes unreachable once its call returns. What the method keeps is the set of
    /// closed generic calls it names; the components found flow nowhere else in the shown code.
    /// </summary>
    public static void Method_GameObject_GetComponents(UnityEngine.GameObject ins, System.Collections.Generic.List<UnityEngine.Component> arg_0) {
        // If ins is null, this first call throws NullReferenceException, because GetComponents is
        // an instance method of GameObject, and no later line runs. Any exception on a later line
        // works the same way: earlier calls have already run and later ones are skipped. Each call
        // only reads the GameObject's component list and writes into a throwaway list, so a
        // partial run leaves ins unchanged. Behaviour is a base class, so any component deriving
        // from it, such as a Camera or Light, also lands in this list.
        ins.GetComponents<UnityEngine.Behaviour>(new System.Collections.Generic.List<UnityEngine.Behaviour>());
        // Every line allocates a fresh List<T>, so one run of this method makes 296 list
        // allocations and 296 component queries. The work grows with the number of components on
        // ins, since every query walks them again. Calling it often, for example once per frame,
        // multiplies that cost for no kept result.
        ins.GetComponents<UnityEngine.BillboardRenderer>(new System.Collections.Generic.List<UnityEngine.BillboardRenderer>());
        ins.GetComponents<UnityEngine.Camera>(new System.Collections.Generic.List<UnityEngine.Camera>());
        ins.GetComponents<UnityEngine.FlareLayer>(new System.Collections.Generic.List<UnityEngine.FlareLayer>());
        ins.GetComponents<UnityEngine.OcclusionArea>(new System.Collections.Generic.List<UnityEngine.OcclusionArea>());
        ins.GetComponents<UnityEngine.OcclusionPortal>(new System.Collections.Generic.List<UnityEngine.OcclusionPortal>());
        ins.GetComponents<UnityEngine.MeshFilter>(new System.Collections.Generic.List<UnityEngine.MeshFilter>());
        ins.GetComponents<UnityEngine.SkinnedMeshRenderer>(new System.Collections.Generic.List<UnityEngine.SkinnedMeshRenderer>());
        ins.GetComponents<UnityEngine.LensFlare>(new System.Collections.Generic.List<UnityEngine.LensFlare>());
        ins.GetComponents<UnityEngine.Renderer>(new System.Collections.Generic.List<UnityEngine.Renderer>());
        ins.GetComponents<UnityEngine.Projector>(new System.Collections.Generic.List<UnityEngine.Projector>());
        ins.GetComponents<UnityEngine.Skybox>(new System.Collections.Generic.List<UnityEngine.Skybox>());
        ins.GetComponents<UnityEngine.TrailRenderer>(new System.Collections.Generic.List<UnityEngine.TrailRenderer>());
        ins.GetComponents<UnityEngine.LineRenderer>(new System.Collections.Generic.List<UnityEngine.LineRenderer>());
        ins.GetComponents<UnityEngine.MeshRenderer>(new System.Collections.Generic.List<UnityEngine.MeshRenderer>());
        // A component may match several lines at once. A GUITexture is also a GUIElement, so it
        // fills this list and the next. The lines do not depend on one another, so reordering them
        // leaves each list's contents the same.
        ins.GetComponents<UnityEngine.GUIElement>(new System.Collections.Generic.List<UnityEngine.GUIElement>());
        ins.GetComponents<UnityEngine.GUITexture>(new System.Collections.Generic.List<UnityEngine.GUITexture>());
        ins.GetComponents<UnityEngine.GUILayer>(new System.Collections.Generic.List<UnityEngine.GUILayer>());
        ins.GetComponents<UnityEngine.Light>(new System.Collections.Generic.List<UnityEngine.Light>());
        ins.GetComponents<UnityEngine.LightProbeGroup>(new System.Collections.Generic.List<UnityEngine.LightProbeGroup>());
        ins.GetComponents<UnityEngine.LightProbeProxyVolume>(new System.Collections.Generic.List<UnityEngine.LightProbeProxyVolume>());
        ins.GetComponents<UnityEngine.LODGroup>(new System.Collections.Generic.List<UnityEngine.LODGroup>());
        ins.GetComponents<UnityEngine.MonoBehaviour>(new System.Collections.Generic.List<UnityEngine.MonoBehaviour>());
        ins.GetComponents<UnityEngine.NetworkView>(new System.Collections.Generic.List<UnityEngine.NetworkView>());
        ins.GetComponents<UnityEngine.RectTransform>(new System.Collections.Generic.List<UnityEngine.RectTransform>());
        ins.GetComponents<UnityEngine.ReflectionProbe>(new System.Collections.Generic.List<UnityEngine.ReflectionProbe>());
        ins.GetComponents<UnityEngine.SpriteRenderer>(new System.Collections.Generic.List<UnityEngine.SpriteRenderer>());
        ins.GetComponents<UnityEngine.Transform>(new System.Collections.Generic.List<UnityEngine.Transform>());
        ins.GetComponents<UnityEngine.WindZone>(new System.Collections.Generic.List<UnityEngine.WindZone>());
        ins.GetComponents<UnityEngine.ParticleSystem>(new System.Collections.Generic.List<UnityEngine.ParticleSystem>());
        ins.GetComponents<UnityEngine.ParticleSystemRenderer>(new System.Collections.Generic.List<UnityEngine.ParticleSystemRenderer>());
        ins.GetComponents<UnityEngine.Rigidbody>(new System.Collections.Generic.List<UnityEngine.Rigidbody>());
        ins.GetComponents<UnityEngine.Joint>(new System.Collections.Generic.List<UnityEngine.Joint>());
        ins.GetComponents<UnityEngine.HingeJoint>(new System.Collections.Generic.List<UnityEngine.HingeJoint>());
        ins.GetComponents<UnityEngine.SpringJoint>(new System.Collections.Generic.List<UnityEngine.SpringJoint>());
        ins.GetComponents<UnityEngine.FixedJoint>(new System.Collections.Generic.List<UnityEngine.FixedJoint>());
        ins.GetComponents<UnityEngine.CharacterJoint>(new System.Collections.Generic.List<UnityEngine.CharacterJoint>());
        ins.GetComponents<UnityEngine.ConfigurableJoint>(new System.Collections.Generic.List<UnityEngine.ConfigurableJoint>());
        ins.GetComponents<UnityEngine.ConstantForce>(new System.Collections.Generic.List<UnityEngine.ConstantForce>());
        ins.GetComponents<UnityEngine.Collider>(new System.Collections.Generic.List<UnityEngine.Collider>());
        ins.GetComponents<UnityEngine.BoxCollider>(new System.Collections.Generic.List<UnityEngine.BoxCollider>());
        ins.GetComponents<UnityEngine.SphereCollider>(new System.Collections.Generic.List<UnityEngine.SphereCollider>());
        ins.GetComponents<UnityEngine.MeshCollider>(new System.Collections.Generic.List<UnityEngine.MeshCollider>());
        ins.GetComponents<UnityEngine.CapsuleCollider>(new System.Collections.Generic.List<UnityEngine.CapsuleCollider>());
        ins.GetComponents<UnityEngine.CharacterController>(new System.Collections.Generic.List<UnityEngine.CharacterController>());
        ins.GetComponents<UnityEngine.CircleCollider2D>(new System.Collections.Generic.List<UnityEngine.CircleCollider2D>());
        ins.GetComponents<UnityEngine.BoxCollider2D>(new System.Collections.Generic.List<UnityEngine.BoxCollider2D>());
        ins.GetComponents<UnityEngine.Joint2D>(new System.Collections.Generic.List<UnityEngine.Joint2D>());
        ins.GetComponents<UnityEngine.AreaEffector2D>(new System.Collections.Generic.List<UnityEngine.AreaEffector2D>());
        ins.GetComponents<UnityEngine.PlatformEffector2D>(new System.Collections.Generic.List<UnityEngine.PlatformEffector2D>());
        ins.GetComponents<UnityEngine.Rigidbody2D>(new System.Collections.Generic.List<UnityEngine.Rigidbody2D>());
        ins.GetComponents<UnityEngine.Collider2D>(new System.Collections.Generic.List<UnityEngine.Collider2D>());
        ins.GetComponents<UnityEngine.EdgeCollider2D>(new System.Collections.Generic.List<UnityEngine.EdgeCollider2D>());
        ins.GetComponents<UnityEngine.CapsuleCollider2D>(new System.Collections.Generic.List<UnityEngine.CapsuleCollider2D>());
        ins.GetComponents<UnityEngine.PolygonCollider2D>(new System.Collections.Generic.List<UnityEngine.PolygonCollider2D>());
        ins.GetComponents<UnityEngine.AnchoredJoint2D>(new System.Collections.Generic.List<UnityEngine.AnchoredJoint2D>());
        ins.GetComponents<UnityEngine.SpringJoint2D>(new System.Collections.Generic.List<UnityEngine.SpringJoint2D>());
        ins.GetComponents<UnityEngine.DistanceJoint2D>(new System.Collections.Generic.List<UnityEngine.DistanceJoint2D>());
        ins.GetComponents<UnityEngine.FrictionJoint2D>(new System.Collections.Generic.List<UnityEngine.FrictionJoint2D>());
        ins.GetComponents<UnityEngine.HingeJoint2D>(new System.Collections.Generic.List<UnityEngine.HingeJoint2D>());
        ins.GetComponents<UnityEngine.RelativeJoint2D>(new System.Collections.Generic.List<UnityEngine.RelativeJoint2D>());
        ins.GetComponents<UnityEngine.SliderJoint2D>(new System.Collections.Generic.List<UnityEngine.SliderJoint2D>());
        ins.GetComponents<UnityEngine.TargetJoint2D>(new System.Collections.Generic.List<UnityEngine.TargetJoint2D>());
        ins.GetComponents<UnityEngine.FixedJoint2D>(new System.Collections.Generic.List<UnityEngine.FixedJoint2D>());
        ins.GetComponents<UnityEngine.WheelJoint2D>(new System.Collections.Generic.List<UnityEngine.WheelJoint2D>());
        ins.GetComponents<UnityEngine.PhysicsUpdateBehaviour2D>(new System.Collections.Generic.List<UnityEngine.PhysicsUpdateBehaviour2D>());
        ins.GetComponents<UnityEngine.ConstantForce2D>(new System.Collections.Generic.List<UnityEngine.ConstantForce2D>());
        ins.GetComponents<UnityEngine.Effector2D>(new System.Collections.Generic.List<UnityEngine.Effector2D>());
        ins.GetComponents<UnityEngine.BuoyancyEffector2D>(new System.Collections.Generic.List<UnityEngine.BuoyancyEffector2D>());
        ins.GetComponents<UnityEngine.PointEffector2D>(new System.Collections.Generic.List<UnityEngine.PointEffector2D>());
        ins.GetComponents<UnityEngine.SurfaceEffector2D>(new System.Collections.Generic.List<UnityEngine.SurfaceEffector2D>());
        ins.GetComponents<UnityEngine.WheelCollider>(new System.Collections.Generic.List<UnityEngine.WheelCollider>());
        ins.GetComponents<UnityEngine.Cloth>(new System.Collections.Generic.List<UnityEngine.Cloth>());
        // The navigation types are named with their full UnityEngine.AI namespace, as are the
        // EventSystems and UI types further down. The file therefore needs no using directives,
        // and every type argument must resolve from its written name alone.
        ins.GetComponents<UnityEngine.AI.NavMeshAgent>(new System.Collections.Generic.List<UnityEngine.AI.NavMeshAgent>());
        ins.GetComponents<UnityEngine.AI.NavMeshObstacle>(new System.Collections.Generic.List<UnityEngine.AI.NavMeshObstacle>());
        ins.GetComponents<UnityEngine.AI.OffMeshLink>(new System.Collections.Generic.List<UnityEngine.AI.OffMeshLink>());
        ins.GetComponents<UnityEngine.AudioListener>(new System.Collections.Generic.List<UnityEngine.AudioListener>());
        ins.GetComponents<UnityEngine.AudioSource>(new System.Collections.Generic.List<UnityEngine.AudioSource>());
        ins.GetComponents<UnityEngine.AudioReverbZone>(new System.Collections.Generic.List<UnityEngine.AudioReverbZone>());
        ins.GetComponents<UnityEngine.AudioLowPassFilter>(new System.Collections.Generic.List<UnityEngine.AudioLowPassFilter>());
        ins.GetComponents<UnityEngine.AudioHighPassFilter>(new System.Collections.Generic.List<UnityEngine.AudioHighPassFilter>());
        ins.GetComponents<UnityEngine.AudioDistortionFilter>(new System.Collections.Generic.List<UnityEngine.AudioDistortionFilter>());
        ins.GetComponents<UnityEngine.AudioEchoFilter>(new System.Collections.Generic.List<UnityEngine.AudioEchoFilter>());
        ins.GetComponents<UnityEngine.AudioChorusFilter>(new System.Collections.Generic.List<UnityEngine.AudioChorusFilter>());
        ins.GetComponents<UnityEngine.AudioReverbFilter>(new System.Collections.Generic.List<UnityEngine.AudioReverbFilter>());
        ins.GetComponents<UnityEngine.Animation>(new System.Collections.Generic.List<UnityEngine.Animation>());
        ins.GetComponents<UnityEngine.Animator>(new System.Collections.Generic.List<UnityEngine.Animator>());
        ins.GetComponents<UnityEngine.Terrain>(new System.Collections.Generic.List<UnityEngine.Terrain>());
        ins.GetComponents<UnityEngine.Tree>(new System.Collections.Generic.List<UnityEngine.Tree>());
        ins.GetComponents<UnityEngine.GUIText>(new System.Collections.Generic.List<UnityEngine.GUIText>());
        ins.GetComponents<UnityEngine.TextMesh>(new System.Collections.Generic.List<UnityEngine.TextMesh>());
        // Canvas, CanvasGroup and CanvasRenderer are separate classes, and none derives from
        // another listed here. Each call fills only the list for its own class, plus the Behaviour
        // or Component base lines where those apply.
        ins.GetComponents<UnityEngine.Canvas>(new System.Collections.Generic.List<UnityEngine.Canvas>());
        ins.GetComponents<UnityEngine.CanvasGroup>(new System.Collections.Generic.List<UnityEngine.CanvasGroup>());
        ins.GetComponents<UnityEngine.CanvasRenderer>(new System.Collections.Generic.List<UnityEngine.CanvasRenderer>());
        ins.GetComponents<UnityEngine.TerrainCollider>(new System.Collections.Generic.List<UnityEngine.TerrainCollider>());
        ins.GetComponents<UnityEngine.Networking.Match.NetworkMatch>(new System.Collections.Generic.List<UnityEngine.Networking.Match.NetworkMatch>());
        ins.GetComponents<UnityEngine.EventSystems.EventSystem>(new System.Collections.Generic.List<UnityEngine.EventSystems.EventSystem>());
        ins.GetComponents<UnityEngine.EventSystems.EventTrigger>(new System.Collections.Generic.List<UnityEngine.EventSystems.EventTrigger>());
        ins.GetComponents<UnityEngine.EventSystems.UIBehaviour>(new System.Collections.Generic.List<UnityEngine.EventSystems.UIBehaviour>());
        ins.GetComponents<UnityEngine.EventSystems.BaseInput>(new System.Collections.Generic.List<UnityEngine.EventSystems.BaseInput>());
        ins.GetComponents<UnityEngine.EventSystems.BaseInputModule>(new System.Collections.Generic.List<UnityEngine.EventSystems.BaseInputModule>());
        ins.GetComponents<UnityEngine.EventSystems.PointerInputModule>(new System.Collections.Generic.List<UnityEngine.EventSystems.PointerInputModule>());
        ins.GetComponents<UnityEngine.EventSystems.StandaloneInputModule>(new System.Collections.Generic.List<UnityEngine.EventSystems.StandaloneInputModule>());
        ins.GetComponents<UnityEngine.EventSystems.BaseRaycaster>(new System.Collections.Generic.List<UnityEngine.EventSystems.BaseRaycaster>());
        ins.GetComponents<UnityEngine.EventSystems.Physics2DRaycaster>(new System.Collections.Generic.List<UnityEngine.EventSystems.Physics2DRaycaster>());
        ins.GetComponents<UnityEngine.EventSystems.PhysicsRaycaster>(new System.Collections.Generic.List<UnityEngine.EventSystems.PhysicsRaycaster>());
        ins.GetComponents<UnityEngine.UI.Button>(new System.Collections.Generic.List<UnityEngine.UI.Button>());
        ins.GetComponents<UnityEngine.UI.Dropdown>(new System.Collections.Generic.List<UnityEngine.UI.Dropdown>());
        ins.GetComponents<UnityEngine.UI.Graphic>(new System.Collections.Generic.List<UnityEngine.UI.Graphic>());
        ins.GetComponents<UnityEngine.UI.GraphicRaycaster>(new System.Collections.Generic.List<UnityEngine.UI.GraphicRaycaster>());
        ins.GetComponents<UnityEngine.UI.Image>(new System.Collections.Generic.List<UnityEngine.UI.Image>());
        ins.GetComponents<UnityEngine.UI.InputField>(new System.Collections.Generic.List<UnityEngine.UI.InputField>());
        ins.GetComponents<UnityEngine.UI.Mask>(new System.Collections.Generic.List<UnityEngine.UI.Mask>());
        ins.GetComponents<UnityEngine.UI.MaskableGraphic>(new System.Collections.Generic.List<UnityEngine.UI.MaskableGraphic>());
        ins.GetComponents<UnityEngine.UI.RawImage>(new System.Collections.Generic.List<UnityEngine.UI.RawImage>());
        ins.GetComponents<UnityEngine.UI.RectMask2D>(new System.Collections.Generic.List<UnityEngine.UI.RectMask2D>());
        ins.GetComponents<UnityEngine.UI.Scrollbar>(new System.Collections.Generic.List<UnityEngine.UI.Scrollbar>());
        ins.GetComponents<UnityEngine.UI.ScrollRect>(new System.Collections.Generic.List<UnityEngine.UI.ScrollRect>());
        ins.GetComponents<UnityEngine.UI.Selectable>(new System.Collections.Generic.List<UnityEngine.UI.Selectable>());
        ins.GetComponents<UnityEngine.UI.Slider>(new System.Collections.Generic.List<UnityEngine.UI.Slider>());
        ins.GetComponents<UnityEngine.UI.Text>(new System.Collections.Generic.List<UnityEngine.UI.Text>());
        ins.GetComponents<UnityEngine.UI.Toggle>(new System.Collections.Generic.List<UnityEngine.UI.Toggle>());
        ins.GetComponents<UnityEngine.UI.ToggleGroup>(new System.Collections.Generic.List<UnityEngine.UI.ToggleGroup>());
        ins.GetComponents<UnityEngine.UI.AspectRatioFitter>(new System.Collections.Generic.List<UnityEngine.UI.AspectRatioFitter>());
        ins.GetComponents<UnityEngine.UI.CanvasScaler>(new System.Collections.Generic.List<UnityEngine.UI.CanvasScaler>());
        ins.GetComponents<UnityEngine.UI.ContentSizeFitter>(new System.Collections.Generic.List<UnityEngine.UI.ContentSizeFitter>());
        ins.GetComponents<UnityEngine.UI.GridLayoutGroup>(new System.Collections.Generic.List<UnityEngine.UI.GridLayoutGroup>());
        ins.GetComponents<UnityEngine.UI.HorizontalLayoutGroup>(new System.Collections.Generic.List<UnityEngine.UI.HorizontalLayoutGroup>());
        ins.GetComponents<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(new System.Collections.Generic.List<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>());
        ins.GetComponents<UnityEngine.UI.LayoutElement>(new System.Collections.Generic.List<UnityEngine.UI.LayoutElement>());
        ins.GetComponents<UnityEngine.UI.LayoutGroup>(new System.Collections.Generic.List<UnityEngine.UI.LayoutGroup>());
        ins.GetComponents<UnityEngine.UI.VerticalLayoutGroup>(new System.Collections.Generic.List<UnityEngine.UI.VerticalLayoutGroup>());
        ins.GetComponents<UnityEngine.UI.BaseMeshEffect>(new System.Collections.Generic.List<UnityEngine.UI.BaseMeshEffect>());
        ins.GetComponents<UnityEngine.UI.Outline>(new System.Collections.Generic.List<UnityEngine.UI.Outline>());
        ins.GetComponents<UnityEngine.UI.PositionAsUV1>(new System.Collections.Generic.List<UnityEngine.UI.PositionAsUV1>());
        ins.GetComponents<UnityEngine.UI.Shadow>(new System.Collections.Generic.List<UnityEngine.UI.Shadow>());
        // From here on, the type arguments name types declared outside UnityEngine. Some are in
        // the global namespace and some in their own namespaces, and each must resolve for the
        // class to compile. Renaming, moving or deleting one of those types therefore needs its
        // line here changed as well.
        ins.GetComponents<BuglyInit>(new System.Collections.Generic.List<BuglyInit>());
        ins.GetComponents<EZCameraShake.CameraShaker>(new System.Collections.Generic.List<EZCameraShake.CameraShaker>());
        // The two CoroutineManager types on this line and the next sit in different namespaces.
        // They are distinct type arguments, so each gets its own list, and neither call finds the
        // other's components unless one type derives from the other.
        ins.GetComponents<I2.CoroutineManager>(new System.Collections.Generic.List<I2.CoroutineManager>());
        ins.GetComponents<I2.Loc.CoroutineManager>(new System.Collections.Generic.List<I2.Loc.CoroutineManager>());
        ins.GetComponents<I2.Loc.LanguageSource>(new System.Collections.Generic.List<I2.Loc.LanguageSource>());
        ins.GetComponents<I2.Loc.Localize>(new System.Collections.Generic.List<I2.Loc.Localize>());
        ins.GetComponents<I2.Loc.LocalizeDropdown>(new System.Collections.Generic.List<I2.Loc.LocalizeDropdown>());
        ins.GetComponents<I2.Loc.AutoChangeCultureInfo>(new System.Collections.Generic.List<I2.Loc.AutoChangeCultureInfo>());
        ins.GetComponents<I2.Loc.LocalizationParamsManager>(new System.Collections.Generic.List<I2.Loc.LocalizationParamsManager>());
        ins.GetComponents<I2.Loc.RegisterGlobalParameters>(new System.Collections.Generic.List<I2.Loc.RegisterGlobalParameters>());
        ins.GetComponents<I2.Loc.ResourceManager>(new System.Collections.Generic.List<I2.Loc.ResourceManager>());
        ins.GetComponents<I2.Loc.SetLanguage>(new System.Collections.Generic.List<I2.Loc.SetLanguage>());
        ins.GetComponents<AudioManager>(new System.Collections.Generic.List<AudioManager>());
        ins.GetComponents<SoundTrigger>(new System.Collections.Generic.List<SoundTrigger>());
        ins.GetComponents<WeaponController>(new System.Collections.Generic.List<WeaponController>());
        ins.GetComponents<_BattleEffectSystem>(new System.Collections.Generic.List<_BattleEffectSystem>());
        ins.GetComponents<_BattlePreload>(new System.Collections.Generic.List<_BattlePreload>());
        ins.GetComponents<_BattleShipUi>(new System.Collections.Generic.List<_BattleShipUi>());
        ins.GetComponents<BlurBg>(new System.Collections.Generic.List<BlurBg>());
        ins.GetComponents<BlurEffect>(new System.Collections.Generic.List<BlurEffect>());
        ins.GetComponents<ObjectGroup>(new System.Collections.Generic.List<ObjectGroup>());
        ins.GetComponents<_AssetsManager>(new System.Collections.Generic.List<_AssetsManager>());
        ins.GetComponents<__Game__>(new System.Collections.Generic.List<__Game__>());
        ins.GetComponents<_ChangePlayerImg>(new System.Collections.Generic.List<_ChangePlayerImg>());
        ins.GetComponents<_Login>(new System.Collections.Generic.List<_Login>());
        ins.GetComponents<_LoginBg>(new System.Collections.Generic.List<_LoginBg>());
        ins.GetComponents<_LoginLogo>(new System.Collections.Generic.List<_LoginLogo>());
        ins.GetComponents<_Notice>(new System.Collections.Generic.List<_Notice>());
        ins.GetComponents<_OpDirector>(new System.Collections.Generic.List<_OpDirector>());
        ins.GetComponents<_ServerListItem>(new System.Collections.Generic.List<_ServerListItem>());
        ins.GetComponents<_ServerNotice>(new System.Collections.Generic.List<_ServerNotice>());
        ins.GetComponents<_StartAnimation>(new System.Collections.Generic.List<_StartAnimation>());
        ins.GetComponents<_SwitchServerList>(new System.Collections.Generic.List<_SwitchServerList>());
        ins.GetComponents<AlwaysLookAtNextPosition>(new System.Collections.Generic.List<AlwaysLookAtNextPosition>());
        ins.GetComponents<CameraShakerController>(new System.Collections.Generic.List<CameraShakerController>());
        ins.GetComponents<Delay>(new System.Collections.Generic.List<Delay>());
        ins.GetComponents<DelayDestroy>(new System.Collections.Generic.List<DelayDestroy>());
        ins.GetComponents<EffectOrderUtil>(new System.Collections.Generic.List<EffectOrderUtil>());
        ins.GetComponents<EffectTextGradient>(new System.Collections.Generic.List<EffectTextGradient>());
        ins.GetComponents<ModelAlpha>(new System.Collections.Generic.List<ModelAlpha>());
        ins.GetComponents<MovingTracker>(new System.Collections.Generic.List<MovingTracker>());
        ins.GetComponents<Orbit2D>(new System.Collections.Generic.List<Orbit2D>());
        ins.GetComponents<PrefabLightmapData>(new System.Collections.Generic.List<PrefabLightmapData>());
        ins.GetComponents<ShipDie>(new System.Collections.Generic.List<ShipDie>());
        ins.GetComponents<StarFlickering_world>(new System.Collections.Generic.List<StarFlickering_world>());
        ins.GetComponents<TouchRotateModel>(new System.Collections.Generic.List<TouchRotateModel>());
        ins.GetComponents<UIDepth>(new System.Collections.Generic.List<UIDepth>());
        ins.GetComponents<_AnimationRandomDelay>(new System.Collections.Generic.List<_AnimationRandomDelay>());
        ins.GetComponents<_AnimatorContinueOnEnable>(new System.Collections.Generic.List<_AnimatorContinueOnEnable>());
        ins.GetComponents<_BillBoard>(new System.Collections.Generic.List<_BillBoard>());
        ins.GetComponents<_BillBoard_UpdatePerFrame>(new System.Collections.Generic.List<_BillBoard_UpdatePerFrame>());
        ins.GetComponents<_CameraMove>(new System.Collections.Generic.List<_CameraMove>());
        ins.GetComponents<_CameraMove_Galaxy>(new System.Collections.Generic.List<_CameraMove_Galaxy>());
        ins.GetComponents<_ItemVisibleSetting>(new System.Collections.Generic.List<_ItemVisibleSetting>());
        ins.GetComponents<_WorldTouchPanel>(new System.Collections.Generic.List<_WorldTouchPanel>());
        ins.GetComponents<TimeManager>(new System.Collections.Generic.List<TimeManager>());
        ins.GetComponents<TouchDrag>(new System.Collections.Generic.List<TouchDrag>());
        ins.GetComponents<UpdateManager>(new System.Collections.Generic.List<UpdateManager>());
        ins.GetComponents<_CityTouchMove>(new System.Collections.Generic.List<_CityTouchMove>());
        ins.GetComponents<_Downloader>(new System.Collections.Generic.List<_Downloader>());
        ins.GetComponents<_ModelClickable>(new System.Collections.Generic.List<_ModelClickable>());
        ins.GetComponents<_SubTitle>(new System.Collections.Generic.List<_SubTitle>());
        ins.GetComponents<CameraToSpaceScroll>(new System.Collections.Generic.List<CameraToSpaceScroll>());
        ins.GetComponents<_LightPotRunner>(new System.Collections.Generic.List<_LightPotRunner>());
        ins.GetComponents<_PirateAnim>(new System.Collections.Generic.List<_PirateAnim>());
        ins.GetComponents<_TextCountNum>(new System.Collections.Generic.List<_TextCountNum>());
        ins.GetComponents<_TextCountNumber>(new System.Collections.Generic.List<_TextCountNumber>());
        ins.GetComponents<_TextCountTime>(new System.Collections.Generic.List<_TextCountTime>());
        ins.GetComponents<SetGridVisible>(new System.Collections.Generic.List<SetGridVisible>());
        ins.GetComponents<ImageShine>(new System.Collections.Generic.List<ImageShine>());
        ins.GetComponents<_SBG_broadcast>(new System.Collections.Generic.List<_SBG_broadcast>());
        ins.GetComponents<_SBG_fleetShip>(new System.Collections.Generic.List<_SBG_fleetShip>());
        ins.GetComponents<_SBG_joinPanel>(new System.Collections.Generic.List<_SBG_joinPanel>());
        ins.GetComponents<_SBG_planetPanel>(new System.Collections.Generic.List<_SBG_planetPanel>());
        ins.GetComponents<_SpaceBattleGuide>(new System.Collections.Generic.List<_SpaceBattleGuide>());
        ins.GetComponents<_AreaBoard>(new System.Collections.Generic.List<_AreaBoard>());
        ins.GetComponents<_BaseWarpEffectControl>(new System.Collections.Generic.List<_BaseWarpEffectControl>());
        ins.GetComponents<_FleetLine>(new System.Collections.Generic.List<_FleetLine>());
        ins.GetComponents<_GalaxyRotate>(new System.Collections.Generic.List<_GalaxyRotate>());
        ins.GetComponents<_Galaxy_NameTag>(new System.Collections.Generic.List<_Galaxy_NameTag>());
        ins.GetComponents<_SpaceScroll>(new System.Collections.Generic.List<_SpaceScroll>());
        ins.GetComponents<_WorldMeteor>(new System.Collections.Generic.List<_WorldMeteor>());
        ins.GetComponents<HelloWorld>(new System.Collections.Generic.List<HelloWorld>());
        ins.GetComponents<Invocation>(new System.Collections.Generic.List<Invocation>());
        ins.GetComponents<DelegateDemo>(new System.Collections.Generic.List<DelegateDemo>());
        ins.GetComponents<Inheritance>(new System.Collections.Generic.List<Inheritance>());
        ins.GetComponents<CLRRedirectionDemo>(new System.Collections.Generic.List<CLRRedirectionDemo>());
        ins.GetComponents<CoroutineDemo>(new System.Collections.Generic.List<CoroutineDemo>());
        // The dotted name is written exactly as the type is declared elsewhere. Whether
        // MonoBehaviourAdapter is a namespace or an enclosing class, this line resolves only while
        // Adaptor stays reachable under that qualified name.
        ins.GetComponents<MonoBehaviourAdapter.Adaptor>(new System.Collections.Generic.List<MonoBehaviourAdapter.Adaptor>());
        ins.GetComponents<MonoBehaviourDemo>(new System.Collections.Generic.List<MonoBehaviourDemo>());
        ins.GetComponents<ReflectionDemo>(new System.Collections.Generic.List<ReflectionDemo>());
        ins.GetComponents<LitJsonDemo>(new System.Collections.Generic.List<LitJsonDemo>());
        ins.GetComponents<ValueTypeBindingDemo>(new System.Collections.Generic.List<ValueTypeBindingDemo>());
        ins.GetComponents<CameraManager>(new System.Collections.Generic.List<CameraManager>());
        ins.GetComponents<_Scheduler>(new System.Collections.Generic.List<_Scheduler>());
        ins.GetComponents<FeatureSwitch>(new System.Collections.Generic.List<FeatureSwitch>());
        ins.GetComponents<_LoadingProfiler>(new System.Collections.Generic.List<_LoadingProfiler>());
        ins.GetComponents<QuickLocalize>(new System.Collections.Generic.List<QuickLocalize>());
        ins.GetComponents<_JDHttp>(new System.Collections.Generic.List<_JDHttp>());
        ins.GetComponents<_JDSocketManager>(new System.Collections.Generic.List<_JDSocketManager>());
        ins.GetComponents<_NetworkLoading>(new System.Collections.Generic.List<_NetworkLoading>());
        ins.GetComponents<_TouchBlockLayer>(new System.Collections.Generic.List<_TouchBlockLayer>());
        ins.GetComponents<LocalAccount>(new System.Collections.Generic.List<LocalAccount>());
        ins.GetComponents<SDKInterface>(new System.Collections.Generic.List<SDKInterface>());
        ins.GetComponents<CameraAdapt>(new System.Collections.Generic.List<CameraAdapt>());
        ins.GetComponents<ContinuousSlider>(new System.Collections.Generic.List<ContinuousSlider>());
        // This type is declared under the UnityEngine.UI namespace, yet it sits among the
        // program's own types. Its line works like every other: only components of this type, or
        // of types deriving from it, land in the list.
        ins.GetComponents<UnityEngine.UI.EmptyButton>(new System.Collections.Generic.List<UnityEngine.UI.EmptyButton>());
        ins.GetComponents<InputFieldLimit>(new System.Collections.Generic.List<InputFieldLimit>());
        ins.GetComponents<JDCanvasScaler>(new System.Collections.Generic.List<JDCanvasScaler>());
        ins.GetComponents<Text4Coord>(new System.Collections.Generic.List<Text4Coord>());
        ins.GetComponents<TextUnderLine>(new System.Collections.Generic.List<TextUnderLine>());
        ins.GetComponents<UIPolygon>(new System.Collections.Generic.List<UIPolygon>());
        ins.GetComponents<CameraRotateRound>(new System.Collections.Generic.List<CameraRotateRound>());
        ins.GetComponents<_AlertError>(new System.Collections.Generic.List<_AlertError>());
        ins.GetComponents<_AlertLoading>(new System.Collections.Generic.List<_AlertLoading>());
        ins.GetComponents<_AlertOk>(new System.Collections.Generic.List<_AlertOk>());
        ins.GetComponents<_AlertYesNo>(new System.Collections.Generic.List<_AlertYesNo>());
        ins.GetComponents<_AlertYesNoWithPrompt>(new System.Collections.Generic.List<_AlertYesNoWithPrompt>());
        ins.GetComponents<_FpsCounter>(new System.Collections.Generic.List<_FpsCounter>());
        ins.GetComponents<_Hint>(new System.Collections.Generic.List<_Hint>());
        ins.GetComponents<_HintOld>(new System.Collections.Generic.List<_HintOld>());
        ins.GetComponents<_ListItem>(new System.Collections.Generic.List<_ListItem>());
        ins.GetComponents<_ListView>(new System.Collections.Generic.List<_ListView>());
        ins.GetComponents<TestTemplate>(new System.Collections.Generic.List<TestTemplate>());
        // From here most type arguments are interfaces, which the List<T> overload accepts. A
        // component matches when its class implements the interface. Transform implements
        // IEnumerable, so on any live GameObject this call finds at least one element, the
        // Transform or RectTransform.
        ins.GetComponents<System.Collections.IEnumerable>(new System.Collections.Generic.List<System.Collections.IEnumerable>());
        ins.GetComponents<UnityEngine.ICanvasRaycastFilter>(new System.Collections.Generic.List<UnityEngine.ICanvasRaycastFilter>());
        ins.GetComponents<UnityEngine.EventSystems.IPointerEnterHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IPointerEnterHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IEventSystemHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IEventSystemHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IPointerExitHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IPointerExitHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IPointerDownHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IPointerDownHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IPointerUpHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IPointerUpHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IPointerClickHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IPointerClickHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IInitializePotentialDragHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IInitializePotentialDragHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IBeginDragHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IBeginDragHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IDragHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IDragHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IEndDragHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IEndDragHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IDropHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IDropHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IScrollHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IScrollHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IUpdateSelectedHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IUpdateSelectedHandler>());
        ins.GetComponents<UnityEngine.EventSystems.ISelectHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.ISelectHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IDeselectHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IDeselectHandler>());
        ins.GetComponents<UnityEngine.EventSystems.IMoveHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.IMoveHandler>());
        ins.GetComponents<UnityEngine.EventSystems.ISubmitHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.ISubmitHandler>());
        ins.GetComponents<UnityEngine.EventSystems.ICancelHandler>(new System.Collections.Generic.List<UnityEngine.EventSystems.ICancelHandler>());
        ins.GetComponents<UnityEngine.UI.ICanvasElement>(new System.Collections.Generic.List<UnityEngine.UI.ICanvasElement>());
        ins.GetComponents<UnityEngine.ISerializationCallbackReceiver>(new System.Collections.Generic.List<UnityEngine.ISerializationCallbackReceiver>());
        ins.GetComponents<UnityEngine.UI.ILayoutElement>(new System.Collections.Generic.List<UnityEngine.UI.ILayoutElement>());
        ins.GetComponents<UnityEngine.UI.IClippable>(new System.Collections.Generic.List<UnityEngine.UI.IClippable>());
        ins.GetComponents<UnityEngine.UI.IMaskable>(new System.Collections.Generic.List<UnityEngine.UI.IMaskable>());
        ins.GetComponents<UnityEngine.UI.IMaterialModifier>(new System.Collections.Generic.List<UnityEngine.UI.IMaterialModifier>());
        ins.GetComponents<UnityEngine.UI.IClipper>(new System.Collections.Generic.List<UnityEngine.UI.IClipper>());
        ins.GetComponents<UnityEngine.UI.ILayoutGroup>(new System.Collections.Generic.List<UnityEngine.UI.ILayoutGroup>());
        ins.GetComponents<UnityEngine.UI.ILayoutController>(new System.Collections.Generic.List<UnityEngine.UI.ILayoutController>());
        ins.GetComponents<UnityEngine.UI.ILayoutSelfController>(new System.Collections.Generic.List<UnityEngine.UI.ILayoutSelfController>());
        ins.GetComponents<UnityEngine.UI.ILayoutIgnorer>(new System.Collections.Generic.List<UnityEngine.UI.ILayoutIgnorer>());
        ins.GetComponents<UnityEngine.UI.IMeshModifier>(new System.Collections.Generic.List<UnityEngine.UI.IMeshModifier>());
        ins.GetComponents<I2.Loc.ILocalizationParamsManager>(new System.Collections.Generic.List<I2.Loc.ILocalizationParamsManager>());
        // IComparable is matched only by components whose class implements it. A GameObject
        // without such a component leaves this list empty, and no exception is raised.
        ins.GetComponents<System.IComparable>(new System.Collections.Generic.List<System.IComparable>());
        // This class argument follows the interface lines. Because each line reads ins
        // independently and writes only its own list, where a line sits has no bearing on what it
        // collects.
        ins.GetComponents<_PlanetEffect>(new System.Collections.Generic.List<_PlanetEffect>());
        // After this last call the method returns. None of the 296 lists has been read, so the net
        // effect on ins is nothing.
        ins.GetComponents<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>(new System.Collections.Generic.List<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>());
    }
}
