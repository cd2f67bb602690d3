/*
 * Calls Component.GetComponentsInChildren<T>(false) once for each of a long list of component
 * classes and interfaces, each time on the same Component, and discards every returned array. Each
 * line names a concrete type argument, so the compiled method refers to that closed form of the
 * generic method. Under ahead-of-time compilation, a closed form must be referenced somewhere in
 * compiled code to be generated. The calls read the scene without changing it and share no state,
 * so their order carries no meaning. The only cost at run time is one hierarchy walk and one array
 * allocation per line.
 */
using System;
using System.Collections.Generic;
partial class CLR_StaticRef
{
    /// <summary>
    /// A static member of the partial class CLR_StaticRef. A null ins throws at the first call
    /// because it is an instance call, so no later line runs. Every type argument must resolve at
    /// compile time, so renaming or deleting any listed class breaks compilation of this method
    /// until its line is edited or removed.
    /// </summary>
    public static void Method_Component_GetComponentsInChildren(UnityEngine.Component ins, bool arg_0)
    {
        ins.GetComponentsInChildren<UnityEngine.Behaviour>(false);
        ins.GetComponentsInChildren<UnityEngine.BillboardRenderer>(false);
        ins.GetComponentsInChildren<UnityEngine.Camera>(false);
        ins.GetComponentsInChildren<UnityEngine.FlareLayer>(false);
        ins.GetComponentsInChildren<UnityEngine.OcclusionArea>(false);
        ins.GetComponentsInChildren<UnityEngine.OcclusionPortal>(false);
        ins.GetComponentsInChildren<UnityEngine.MeshFilter>(false);
        ins.GetComponentsInChildren<UnityEngine.SkinnedMeshRenderer>(false);
        ins.GetComponentsInChildren<UnityEngine.LensFlare>(false);
        // Renderer is a base class, so this array also holds every MeshRenderer,
        // SkinnedMeshRenderer, LineRenderer, TrailRenderer and SpriteRenderer that the lines
        // around it request again. Overlapping results between a base and a derived type are
        // expected, because each call stands alone.
        ins.GetComponentsInChildren<UnityEngine.Renderer>(false);
        ins.GetComponentsInChildren<UnityEngine.Projector>(false);
        ins.GetComponentsInChildren<UnityEngine.Skybox>(false);
        ins.GetComponentsInChildren<UnityEngine.TrailRenderer>(false);
        ins.GetComponentsInChildren<UnityEngine.LineRenderer>(false);
        ins.GetComponentsInChildren<UnityEngine.MeshRenderer>(false);
        ins.GetComponentsInChildren<UnityEngine.GUIElement>(false);
        ins.GetComponentsInChildren<UnityEngine.GUITexture>(false);
        ins.GetComponentsInChildren<UnityEngine.GUILayer>(false);
        ins.GetComponentsInChildren<UnityEngine.Light>(false);
        ins.GetComponentsInChildren<UnityEngine.LightProbeGroup>(false);
        ins.GetComponentsInChildren<UnityEngine.LightProbeProxyVolume>(false);
        ins.GetComponentsInChildren<UnityEngine.LODGroup>(false);
        ins.GetComponentsInChildren<UnityEngine.MonoBehaviour>(false);
        ins.GetComponentsInChildren<UnityEngine.NetworkView>(false);
        ins.GetComponentsInChildren<UnityEngine.RectTransform>(false);
        ins.GetComponentsInChildren<UnityEngine.ReflectionProbe>(false);
        ins.GetComponentsInChildren<UnityEngine.SpriteRenderer>(false);
        // Every GameObject has a Transform, and RectTransform derives from Transform, so this
        // array has one entry per GameObject that passes the active filter. With the two-child
        // example above, that is ins's own GameObject plus A, giving two entries.
        ins.GetComponentsInChildren<UnityEngine.Transform>(false);
        ins.GetComponentsInChildren<UnityEngine.WindZone>(false);
        ins.GetComponentsInChildren<UnityEngine.ParticleSystem>(false);
        ins.GetComponentsInChildren<UnityEngine.ParticleSystemRenderer>(false);
        ins.GetComponentsInChildren<UnityEngine.Rigidbody>(false);
        ins.GetComponentsInChildren<UnityEngine.Joint>(false);
        ins.GetComponentsInChildren<UnityEngine.HingeJoint>(false);
        ins.GetComponentsInChildren<UnityEngine.SpringJoint>(false);
        ins.GetComponentsInChildren<UnityEngine.FixedJoint>(false);
        ins.GetComponentsInChildren<UnityEngine.CharacterJoint>(false);
        ins.GetComponentsInChildren<UnityEngine.ConfigurableJoint>(false);
        ins.GetComponentsInChildren<UnityEngine.ConstantForce>(false);
        ins.GetComponentsInChildren<UnityEngine.Collider>(false);
        ins.GetComponentsInChildren<UnityEngine.BoxCollider>(false);
        ins.GetComponentsInChildren<UnityEngine.SphereCollider>(false);
        ins.GetComponentsInChildren<UnityEngine.MeshCollider>(false);
        ins.GetComponentsInChildren<UnityEngine.CapsuleCollider>(false);
        ins.GetComponentsInChildren<UnityEngine.CharacterController>(false);
        // The 2D physics group mixes base types such as Collider2D, Joint2D, AnchoredJoint2D,
        // Effector2D and PhysicsUpdateBehaviour2D with their concrete subclasses. Each is a
        // distinct instantiation, even where one array is a subset of another.
        ins.GetComponentsInChildren<UnityEngine.CircleCollider2D>(false);
        ins.GetComponentsInChildren<UnityEngine.BoxCollider2D>(false);
        ins.GetComponentsInChildren<UnityEngine.Joint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.AreaEffector2D>(false);
        ins.GetComponentsInChildren<UnityEngine.PlatformEffector2D>(false);
        ins.GetComponentsInChildren<UnityEngine.Rigidbody2D>(false);
        ins.GetComponentsInChildren<UnityEngine.Collider2D>(false);
        ins.GetComponentsInChildren<UnityEngine.EdgeCollider2D>(false);
        ins.GetComponentsInChildren<UnityEngine.CapsuleCollider2D>(false);
        ins.GetComponentsInChildren<UnityEngine.PolygonCollider2D>(false);
        ins.GetComponentsInChildren<UnityEngine.AnchoredJoint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.SpringJoint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.DistanceJoint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.FrictionJoint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.HingeJoint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.RelativeJoint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.SliderJoint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.TargetJoint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.FixedJoint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.WheelJoint2D>(false);
        ins.GetComponentsInChildren<UnityEngine.PhysicsUpdateBehaviour2D>(false);
        ins.GetComponentsInChildren<UnityEngine.ConstantForce2D>(false);
        ins.GetComponentsInChildren<UnityEngine.Effector2D>(false);
        ins.GetComponentsInChildren<UnityEngine.BuoyancyEffector2D>(false);
        ins.GetComponentsInChildren<UnityEngine.PointEffector2D>(false);
        ins.GetComponentsInChildren<UnityEngine.SurfaceEffector2D>(false);
        ins.GetComponentsInChildren<UnityEngine.WheelCollider>(false);
        ins.GetComponentsInChildren<UnityEngine.Cloth>(false);
        // These types come from the UnityEngine.AI namespace. They are written fully qualified
        // because the file imports only System and System.Collections.Generic.
        ins.GetComponentsInChildren<UnityEngine.AI.NavMeshAgent>(false);
        ins.GetComponentsInChildren<UnityEngine.AI.NavMeshObstacle>(false);
        ins.GetComponentsInChildren<UnityEngine.AI.OffMeshLink>(false);
        // The audio filter components are requested one type per line. Keeping one type per line
        // matters, because a single base type would not produce the closed method for each
        // subclass.
        ins.GetComponentsInChildren<UnityEngine.AudioListener>(false);
        ins.GetComponentsInChildren<UnityEngine.AudioSource>(false);
        ins.GetComponentsInChildren<UnityEngine.AudioReverbZone>(false);
        ins.GetComponentsInChildren<UnityEngine.AudioLowPassFilter>(false);
        ins.GetComponentsInChildren<UnityEngine.AudioHighPassFilter>(false);
        ins.GetComponentsInChildren<UnityEngine.AudioDistortionFilter>(false);
        ins.GetComponentsInChildren<UnityEngine.AudioEchoFilter>(false);
        ins.GetComponentsInChildren<UnityEngine.AudioChorusFilter>(false);
        ins.GetComponentsInChildren<UnityEngine.AudioReverbFilter>(false);
        // Animation and Animator are unrelated components, so each call finds a separate set.
        // Neither array contains the other's entries.
        ins.GetComponentsInChildren<UnityEngine.Animation>(false);
        ins.GetComponentsInChildren<UnityEngine.Animator>(false);
        ins.GetComponentsInChildren<UnityEngine.Terrain>(false);
        ins.GetComponentsInChildren<UnityEngine.Tree>(false);
        ins.GetComponentsInChildren<UnityEngine.GUIText>(false);
        ins.GetComponentsInChildren<UnityEngine.TextMesh>(false);
        // Canvas, CanvasGroup and CanvasRenderer are separate component types. A UI GameObject
        // that carries all three appears once in each of the three arrays.
        ins.GetComponentsInChildren<UnityEngine.Canvas>(false);
        ins.GetComponentsInChildren<UnityEngine.CanvasGroup>(false);
        ins.GetComponentsInChildren<UnityEngine.CanvasRenderer>(false);
        ins.GetComponentsInChildren<UnityEngine.TerrainCollider>(false);
        // The type here is fully qualified under UnityEngine.Networking.Match. Like every line, it
        // compiles only while that namespace and type are available to the project.
        ins.GetComponentsInChildren<UnityEngine.Networking.Match.NetworkMatch>(false);
        // The EventSystems block again pairs base types with subclasses. BaseInputModule covers
        // PointerInputModule and StandaloneInputModule, and BaseRaycaster covers both raycaster
        // types.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.EventSystem>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.EventTrigger>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.UIBehaviour>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseInput>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseInputModule>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.PointerInputModule>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.StandaloneInputModule>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseRaycaster>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.Physics2DRaycaster>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.PhysicsRaycaster>(false);
        // The UI widget types overlap heavily. Graphic and MaskableGraphic match every Image,
        // RawImage and Text, and Selectable matches every Button, Dropdown, InputField, Scrollbar,
        // Slider and Toggle.
        ins.GetComponentsInChildren<UnityEngine.UI.Button>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Dropdown>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Graphic>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.GraphicRaycaster>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Image>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.InputField>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Mask>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.MaskableGraphic>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.RawImage>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.RectMask2D>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Scrollbar>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.ScrollRect>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Selectable>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Slider>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Text>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Toggle>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.ToggleGroup>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.AspectRatioFitter>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.CanvasScaler>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.ContentSizeFitter>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.GridLayoutGroup>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.HorizontalLayoutGroup>(false);
        // HorizontalOrVerticalLayoutGroup sits between LayoutGroup and the horizontal and vertical
        // groups. All three levels of that hierarchy are requested on separate lines.
        ins.GetComponentsInChildren<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.LayoutElement>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.LayoutGroup>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.VerticalLayoutGroup>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.BaseMeshEffect>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Outline>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.PositionAsUV1>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.Shadow>(false);
        ins.GetComponentsInChildren<BuglyInit>(false);
        ins.GetComponentsInChildren<EZCameraShake.CameraShaker>(false);
        ins.GetComponentsInChildren<I2.CoroutineManager>(false);
        ins.GetComponentsInChildren<I2.Loc.CoroutineManager>(false);
        ins.GetComponentsInChildren<I2.Loc.LanguageSource>(false);
        ins.GetComponentsInChildren<I2.Loc.Localize>(false);
        ins.GetComponentsInChildren<I2.Loc.LocalizeDropdown>(false);
        ins.GetComponentsInChildren<I2.Loc.AutoChangeCultureInfo>(false);
        ins.GetComponentsInChildren<I2.Loc.LocalizationParamsManager>(false);
        ins.GetComponentsInChildren<I2.Loc.RegisterGlobalParameters>(false);
        ins.GetComponentsInChildren<I2.Loc.ResourceManager>(false);
        ins.GetComponentsInChildren<I2.Loc.SetLanguage>(false);
        ins.GetComponentsInChildren<AudioManager>(false);
        ins.GetComponentsInChildren<SoundTrigger>(false);
        ins.GetComponentsInChildren<WeaponController>(false);
        ins.GetComponentsInChildren<_BattleEffectSystem>(false);
        ins.GetComponentsInChildren<_BattlePreload>(false);
        ins.GetComponentsInChildren<_BattleShipUi>(false);
        ins.GetComponentsInChildren<BlurBg>(false);
        ins.GetComponentsInChildren<BlurEffect>(false);
        ins.GetComponentsInChildren<ObjectGroup>(false);
        ins.GetComponentsInChildren<_AssetsManager>(false);
        ins.GetComponentsInChildren<__Game__>(false);
        ins.GetComponentsInChildren<_ChangePlayerImg>(false);
        ins.GetComponentsInChildren<_Login>(false);
        ins.GetComponentsInChildren<_LoginBg>(false);
        ins.GetComponentsInChildren<_LoginLogo>(false);
        ins.GetComponentsInChildren<_Notice>(false);
        ins.GetComponentsInChildren<_OpDirector>(false);
        ins.GetComponentsInChildren<_ServerListItem>(false);
        ins.GetComponentsInChildren<_ServerNotice>(false);
        ins.GetComponentsInChildren<_StartAnimation>(false);
        ins.GetComponentsInChildren<_SwitchServerList>(false);
        ins.GetComponentsInChildren<AlwaysLookAtNextPosition>(false);
        ins.GetComponentsInChildren<CameraShakerController>(false);
        ins.GetComponentsInChildren<Delay>(false);
        ins.GetComponentsInChildren<DelayDestroy>(false);
        ins.GetComponentsInChildren<EffectOrderUtil>(false);
        ins.GetComponentsInChildren<EffectTextGradient>(false);
        ins.GetComponentsInChildren<ModelAlpha>(false);
        ins.GetComponentsInChildren<MovingTracker>(false);
        ins.GetComponentsInChildren<Orbit2D>(false);
        ins.GetComponentsInChildren<PrefabLightmapData>(false);
        ins.GetComponentsInChildren<ShipDie>(false);
        ins.GetComponentsInChildren<StarFlickering_world>(false);
        ins.GetComponentsInChildren<TouchRotateModel>(false);
        ins.GetComponentsInChildren<UIDepth>(false);
        ins.GetComponentsInChildren<_AnimationRandomDelay>(false);
        ins.GetComponentsInChildren<_AnimatorContinueOnEnable>(false);
        ins.GetComponentsInChildren<_BillBoard>(false);
        ins.GetComponentsInChildren<_BillBoard_UpdatePerFrame>(false);
        ins.GetComponentsInChildren<_CameraMove>(false);
        ins.GetComponentsInChildren<_CameraMove_Galaxy>(false);
        ins.GetComponentsInChildren<_ItemVisibleSetting>(false);
        ins.GetComponentsInChildren<_WorldTouchPanel>(false);
        ins.GetComponentsInChildren<TimeManager>(false);
        ins.GetComponentsInChildren<TouchDrag>(false);
        ins.GetComponentsInChildren<UpdateManager>(false);
        ins.GetComponentsInChildren<_CityTouchMove>(false);
        ins.GetComponentsInChildren<_Downloader>(false);
        ins.GetComponentsInChildren<_ModelClickable>(false);
        ins.GetComponentsInChildren<_SubTitle>(false);
        ins.GetComponentsInChildren<CameraToSpaceScroll>(false);
        ins.GetComponentsInChildren<_LightPotRunner>(false);
        ins.GetComponentsInChildren<_PirateAnim>(false);
        ins.GetComponentsInChildren<_TextCountNum>(false);
        ins.GetComponentsInChildren<_TextCountNumber>(false);
        ins.GetComponentsInChildren<_TextCountTime>(false);
        ins.GetComponentsInChildren<SetGridVisible>(false);
        ins.GetComponentsInChildren<ImageShine>(false);
        ins.GetComponentsInChildren<_SBG_broadcast>(false);
        ins.GetComponentsInChildren<_SBG_fleetShip>(false);
        ins.GetComponentsInChildren<_SBG_joinPanel>(false);
        ins.GetComponentsInChildren<_SBG_planetPanel>(false);
        ins.GetComponentsInChildren<_SpaceBattleGuide>(false);
        ins.GetComponentsInChildren<_AreaBoard>(false);
        ins.GetComponentsInChildren<_BaseWarpEffectControl>(false);
        ins.GetComponentsInChildren<_FleetLine>(false);
        ins.GetComponentsInChildren<_GalaxyRotate>(false);
        ins.GetComponentsInChildren<_Galaxy_NameTag>(false);
        ins.GetComponentsInChildren<_SpaceScroll>(false);
        ins.GetComponentsInChildren<_WorldMeteor>(false);
        ins.GetComponentsInChildren<HelloWorld>(false);
        ins.GetComponentsInChildren<Invocation>(false);
        ins.GetComponentsInChildren<DelegateDemo>(false);
        ins.GetComponentsInChildren<Inheritance>(false);
        ins.GetComponentsInChildren<CLRRedirectionDemo>(false);
        ins.GetComponentsInChildren<CoroutineDemo>(false);
        // A nested type, MonoBehaviourAdapter.Adaptor, is written with its outer class name. It is
        // a separate type argument from MonoBehaviourDemo on the next line.
        ins.GetComponentsInChildren<MonoBehaviourAdapter.Adaptor>(false);
        ins.GetComponentsInChildren<MonoBehaviourDemo>(false);
        ins.GetComponentsInChildren<ReflectionDemo>(false);
        ins.GetComponentsInChildren<LitJsonDemo>(false);
        ins.GetComponentsInChildren<ValueTypeBindingDemo>(false);
        ins.GetComponentsInChildren<CameraManager>(false);
        ins.GetComponentsInChildren<_Scheduler>(false);
        ins.GetComponentsInChildren<FeatureSwitch>(false);
        ins.GetComponentsInChildren<_LoadingProfiler>(false);
        ins.GetComponentsInChildren<QuickLocalize>(false);
        ins.GetComponentsInChildren<_JDHttp>(false);
        ins.GetComponentsInChildren<_JDSocketManager>(false);
        ins.GetComponentsInChildren<_NetworkLoading>(false);
        ins.GetComponentsInChildren<_TouchBlockLayer>(false);
        ins.GetComponentsInChildren<LocalAccount>(false);
        ins.GetComponentsInChildren<SDKInterface>(false);
        ins.GetComponentsInChildren<CameraAdapt>(false);
        ins.GetComponentsInChildren<ContinuousSlider>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.EmptyButton>(false);
        ins.GetComponentsInChildren<InputFieldLimit>(false);
        ins.GetComponentsInChildren<JDCanvasScaler>(false);
        ins.GetComponentsInChildren<Text4Coord>(false);
        ins.GetComponentsInChildren<TextUnderLine>(false);
        ins.GetComponentsInChildren<UIPolygon>(false);
        ins.GetComponentsInChildren<CameraRotateRound>(false);
        ins.GetComponentsInChildren<_AlertError>(false);
        ins.GetComponentsInChildren<_AlertLoading>(false);
        ins.GetComponentsInChildren<_AlertOk>(false);
        ins.GetComponentsInChildren<_AlertYesNo>(false);
        ins.GetComponentsInChildren<_AlertYesNoWithPrompt>(false);
        ins.GetComponentsInChildren<_FpsCounter>(false);
        ins.GetComponentsInChildren<_Hint>(false);
        ins.GetComponentsInChildren<_HintOld>(false);
        ins.GetComponentsInChildren<_ListItem>(false);
        ins.GetComponentsInChildren<_ListView>(false);
        ins.GetComponentsInChildren<TestTemplate>(false);
        ins.GetComponentsInChildren<System.Collections.IEnumerable>(false);
        ins.GetComponentsInChildren<UnityEngine.ICanvasRaycastFilter>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerEnterHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IEventSystemHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerExitHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerDownHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerUpHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerClickHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IInitializePotentialDragHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IBeginDragHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDragHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IEndDragHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDropHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IScrollHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IUpdateSelectedHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ISelectHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDeselectHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IMoveHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ISubmitHandler>(false);
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ICancelHandler>(false);
        // The UI interfaces that follow match components by the contracts they implement, not by
        // class. A single Image, for instance, can turn up in the arrays for several of these
        // interfaces at once.
        ins.GetComponentsInChildren<UnityEngine.UI.ICanvasElement>(false);
        // ISerializationCallbackReceiver can be implemented by any script. This line can return
        // components from both the UnityEngine and project blocks above.
        ins.GetComponentsInChildren<UnityEngine.ISerializationCallbackReceiver>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutElement>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.IClippable>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.IMaskable>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.IMaterialModifier>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.IClipper>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutGroup>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutController>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutSelfController>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutIgnorer>(false);
        ins.GetComponentsInChildren<UnityEngine.UI.IMeshModifier>(false);
        // Namespaced interfaces such as this one follow the same rule as the earlier lines.
        // Removing or renaming the interface breaks compilation of this method.
        ins.GetComponentsInChildren<I2.Loc.ILocalizationParamsManager>(false);
        // IComparable is a base-library interface, so the array holds only those components in the
        // subtree whose classes implement it. It is empty when none do.
        ins.GetComponentsInChildren<System.IComparable>(false);
        // This is a class argument placed after the interface block. As with every line, it only
        // adds one more independent search whose result is discarded.
        ins.GetComponentsInChildren<_PlanetEffect>(false);
        // The last type argument is an interface from the ILRuntime library. The call returns any
        // component in the subtree that implements it, and, as for every line above, the returned
        // array is dropped without being used.
        ins.GetComponentsInChildren<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>(false);
    }
}
