/*
 * Calls the generic UnityEngine.GameObject.GetComponentsInChildren<T> once for each type in a long
 * list and throws every returned array away. The list covers engine, UI, localization, project and
 * interface types. Nothing is read back, stored or returned, so the lasting effect of the method
 * is that each closed generic form appears as a reference in compiled code. No data passes between
 * the lines and they need no set order: each one is a separate search of the same hierarchy, from
 * built-in components through project types to interfaces, ending with an ILRuntime type.
 */
using System;
using System.Collections.Generic;

partial class CLR_StaticRef {
	/// <summary>
	/// ins is the root of the search for every call below, and there is no guard. If ins is null
	/// the first call throws and no later line runs. Running the method does 296 separate hierarchy
	/// searches and allocates one array per call, so its cost grows with the size of the hierarchy
	/// under ins even though every result is dropped.
	/// </summary>
	public static void Method_GameObject_GetComponentsInChildren(UnityEngine.GameObject ins){
		// This parameterless overload searches ins itself, then its descendants depth first, and
		// skips inactive objects. It returns a new array, which is empty rather than null when
		// nothing matches. Behaviour has its own line even though several of its subclasses are
		// listed below. Each type argument makes a distinct closed method, so a call for a base
		// class doesn't stand in for the forms of its subclasses.
		ins.GetComponentsInChildren<UnityEngine.Behaviour>();
		ins.GetComponentsInChildren<UnityEngine.BillboardRenderer>();
		ins.GetComponentsInChildren<UnityEngine.Camera>();
		ins.GetComponentsInChildren<UnityEngine.FlareLayer>();
		ins.GetComponentsInChildren<UnityEngine.OcclusionArea>();
		ins.GetComponentsInChildren<UnityEngine.OcclusionPortal>();
		ins.GetComponentsInChildren<UnityEngine.MeshFilter>();
		ins.GetComponentsInChildren<UnityEngine.SkinnedMeshRenderer>();
		ins.GetComponentsInChildren<UnityEngine.LensFlare>();
		// Renderer overlaps several other lines. A child holding a MeshRenderer appears in this
		// call's result and in the MeshRenderer call, but not in the Behaviour call, because
		// Renderer does not derive from Behaviour. The overlap has no effect, since no result is
		// kept.
		ins.GetComponentsInChildren<UnityEngine.Renderer>();
		ins.GetComponentsInChildren<UnityEngine.Projector>();
		ins.GetComponentsInChildren<UnityEngine.Skybox>();
		ins.GetComponentsInChildren<UnityEngine.TrailRenderer>();
		ins.GetComponentsInChildren<UnityEngine.LineRenderer>();
		ins.GetComponentsInChildren<UnityEngine.MeshRenderer>();
		ins.GetComponentsInChildren<UnityEngine.GUIElement>();
		ins.GetComponentsInChildren<UnityEngine.GUITexture>();
		ins.GetComponentsInChildren<UnityEngine.GUILayer>();
		ins.GetComponentsInChildren<UnityEngine.Light>();
		ins.GetComponentsInChildren<UnityEngine.LightProbeGroup>();
		ins.GetComponentsInChildren<UnityEngine.LightProbeProxyVolume>();
		ins.GetComponentsInChildren<UnityEngine.LODGroup>();
		// Every script component derives from MonoBehaviour, so on a hierarchy made mostly of
		// scripts this search returns many of its elements. Its array is discarded like all the
		// others.
		ins.GetComponentsInChildren<UnityEngine.MonoBehaviour>();
		ins.GetComponentsInChildren<UnityEngine.NetworkView>();
		ins.GetComponentsInChildren<UnityEngine.RectTransform>();
		ins.GetComponentsInChildren<UnityEngine.ReflectionProbe>();
		ins.GetComponentsInChildren<UnityEngine.SpriteRenderer>();
		// Worked case: take an active ins with two active children and no deeper levels. This call
		// returns three Transforms, with ins's own first. A UI child's RectTransform is also
		// counted here, because RectTransform derives from Transform.
		ins.GetComponentsInChildren<UnityEngine.Transform>();
		ins.GetComponentsInChildren<UnityEngine.WindZone>();
		ins.GetComponentsInChildren<UnityEngine.ParticleSystem>();
		ins.GetComponentsInChildren<UnityEngine.ParticleSystemRenderer>();
		ins.GetComponentsInChildren<UnityEngine.Rigidbody>();
		ins.GetComponentsInChildren<UnityEngine.Joint>();
		ins.GetComponentsInChildren<UnityEngine.HingeJoint>();
		ins.GetComponentsInChildren<UnityEngine.SpringJoint>();
		ins.GetComponentsInChildren<UnityEngine.FixedJoint>();
		ins.GetComponentsInChildren<UnityEngine.CharacterJoint>();
		ins.GetComponentsInChildren<UnityEngine.ConfigurableJoint>();
		ins.GetComponentsInChildren<UnityEngine.ConstantForce>();
		// Collider is the base of the 3D colliders. The 2D colliders further down derive from
		// Collider2D, a separate hierarchy, so neither group's calls find the other group's
		// components.
		ins.GetComponentsInChildren<UnityEngine.Collider>();
		ins.GetComponentsInChildren<UnityEngine.BoxCollider>();
		ins.GetComponentsInChildren<UnityEngine.SphereCollider>();
		ins.GetComponentsInChildren<UnityEngine.MeshCollider>();
		ins.GetComponentsInChildren<UnityEngine.CapsuleCollider>();
		ins.GetComponentsInChildren<UnityEngine.CharacterController>();
		ins.GetComponentsInChildren<UnityEngine.CircleCollider2D>();
		ins.GetComponentsInChildren<UnityEngine.BoxCollider2D>();
		ins.GetComponentsInChildren<UnityEngine.Joint2D>();
		ins.GetComponentsInChildren<UnityEngine.AreaEffector2D>();
		ins.GetComponentsInChildren<UnityEngine.PlatformEffector2D>();
		ins.GetComponentsInChildren<UnityEngine.Rigidbody2D>();
		// Collider2D sits in the middle of its own subclasses instead of ahead of them. Position
		// in the list changes nothing, because no line depends on another.
		ins.GetComponentsInChildren<UnityEngine.Collider2D>();
		ins.GetComponentsInChildren<UnityEngine.EdgeCollider2D>();
		ins.GetComponentsInChildren<UnityEngine.CapsuleCollider2D>();
		ins.GetComponentsInChildren<UnityEngine.PolygonCollider2D>();
		ins.GetComponentsInChildren<UnityEngine.AnchoredJoint2D>();
		ins.GetComponentsInChildren<UnityEngine.SpringJoint2D>();
		ins.GetComponentsInChildren<UnityEngine.DistanceJoint2D>();
		ins.GetComponentsInChildren<UnityEngine.FrictionJoint2D>();
		ins.GetComponentsInChildren<UnityEngine.HingeJoint2D>();
		ins.GetComponentsInChildren<UnityEngine.RelativeJoint2D>();
		ins.GetComponentsInChildren<UnityEngine.SliderJoint2D>();
		ins.GetComponentsInChildren<UnityEngine.TargetJoint2D>();
		ins.GetComponentsInChildren<UnityEngine.FixedJoint2D>();
		ins.GetComponentsInChildren<UnityEngine.WheelJoint2D>();
		ins.GetComponentsInChildren<UnityEngine.PhysicsUpdateBehaviour2D>();
		ins.GetComponentsInChildren<UnityEngine.ConstantForce2D>();
		ins.GetComponentsInChildren<UnityEngine.Effector2D>();
		ins.GetComponentsInChildren<UnityEngine.BuoyancyEffector2D>();
		ins.GetComponentsInChildren<UnityEngine.PointEffector2D>();
		ins.GetComponentsInChildren<UnityEngine.SurfaceEffector2D>();
		ins.GetComponentsInChildren<UnityEngine.WheelCollider>();
		ins.GetComponentsInChildren<UnityEngine.Cloth>();
		// Types from sub-namespaces such as UnityEngine.AI are written fully qualified, here and
		// below. The two using directives at the top bring in neither UnityEngine nor any of its
		// sub-namespaces.
		ins.GetComponentsInChildren<UnityEngine.AI.NavMeshAgent>();
		ins.GetComponentsInChildren<UnityEngine.AI.NavMeshObstacle>();
		ins.GetComponentsInChildren<UnityEngine.AI.OffMeshLink>();
		ins.GetComponentsInChildren<UnityEngine.AudioListener>();
		ins.GetComponentsInChildren<UnityEngine.AudioSource>();
		ins.GetComponentsInChildren<UnityEngine.AudioReverbZone>();
		ins.GetComponentsInChildren<UnityEngine.AudioLowPassFilter>();
		ins.GetComponentsInChildren<UnityEngine.AudioHighPassFilter>();
		ins.GetComponentsInChildren<UnityEngine.AudioDistortionFilter>();
		ins.GetComponentsInChildren<UnityEngine.AudioEchoFilter>();
		ins.GetComponentsInChildren<UnityEngine.AudioChorusFilter>();
		ins.GetComponentsInChildren<UnityEngine.AudioReverbFilter>();
		// Animation and Animator are separate component types with no inheritance link between
		// them, so each search finds only its own kind.
		ins.GetComponentsInChildren<UnityEngine.Animation>();
		ins.GetComponentsInChildren<UnityEngine.Animator>();
		ins.GetComponentsInChildren<UnityEngine.Terrain>();
		ins.GetComponentsInChildren<UnityEngine.Tree>();
		ins.GetComponentsInChildren<UnityEngine.GUIText>();
		ins.GetComponentsInChildren<UnityEngine.TextMesh>();
		ins.GetComponentsInChildren<UnityEngine.Canvas>();
		ins.GetComponentsInChildren<UnityEngine.CanvasGroup>();
		ins.GetComponentsInChildren<UnityEngine.CanvasRenderer>();
		ins.GetComponentsInChildren<UnityEngine.TerrainCollider>();
		// If the project can no longer resolve any listed type, the whole partial class fails to
		// compile, not just this line. Removing a module from the project therefore means removing
		// its lines here as well.
		ins.GetComponentsInChildren<UnityEngine.Networking.Match.NetworkMatch>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.EventSystem>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.EventTrigger>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.UIBehaviour>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseInput>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseInputModule>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.PointerInputModule>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.StandaloneInputModule>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseRaycaster>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.Physics2DRaycaster>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.PhysicsRaycaster>();
		// The UnityEngine.UI controls start here. Selectable, Graphic and MaskableGraphic are
		// bases of several listed controls, such as Button and Image. Each still needs its own
		// line, because every closed form is separate.
		ins.GetComponentsInChildren<UnityEngine.UI.Button>();
		ins.GetComponentsInChildren<UnityEngine.UI.Dropdown>();
		ins.GetComponentsInChildren<UnityEngine.UI.Graphic>();
		ins.GetComponentsInChildren<UnityEngine.UI.GraphicRaycaster>();
		ins.GetComponentsInChildren<UnityEngine.UI.Image>();
		ins.GetComponentsInChildren<UnityEngine.UI.InputField>();
		ins.GetComponentsInChildren<UnityEngine.UI.Mask>();
		ins.GetComponentsInChildren<UnityEngine.UI.MaskableGraphic>();
		ins.GetComponentsInChildren<UnityEngine.UI.RawImage>();
		ins.GetComponentsInChildren<UnityEngine.UI.RectMask2D>();
		ins.GetComponentsInChildren<UnityEngine.UI.Scrollbar>();
		ins.GetComponentsInChildren<UnityEngine.UI.ScrollRect>();
		ins.GetComponentsInChildren<UnityEngine.UI.Selectable>();
		ins.GetComponentsInChildren<UnityEngine.UI.Slider>();
		ins.GetComponentsInChildren<UnityEngine.UI.Text>();
		ins.GetComponentsInChildren<UnityEngine.UI.Toggle>();
		ins.GetComponentsInChildren<UnityEngine.UI.ToggleGroup>();
		ins.GetComponentsInChildren<UnityEngine.UI.AspectRatioFitter>();
		ins.GetComponentsInChildren<UnityEngine.UI.CanvasScaler>();
		ins.GetComponentsInChildren<UnityEngine.UI.ContentSizeFitter>();
		ins.GetComponentsInChildren<UnityEngine.UI.GridLayoutGroup>();
		ins.GetComponentsInChildren<UnityEngine.UI.HorizontalLayoutGroup>();
		ins.GetComponentsInChildren<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
		ins.GetComponentsInChildren<UnityEngine.UI.LayoutElement>();
		ins.GetComponentsInChildren<UnityEngine.UI.LayoutGroup>();
		ins.GetComponentsInChildren<UnityEngine.UI.VerticalLayoutGroup>();
		ins.GetComponentsInChildren<UnityEngine.UI.BaseMeshEffect>();
		ins.GetComponentsInChildren<UnityEngine.UI.Outline>();
		ins.GetComponentsInChildren<UnityEngine.UI.PositionAsUV1>();
		ins.GetComponentsInChildren<UnityEngine.UI.Shadow>();
		// From here on the type arguments are the project's own and third-party types, used by
		// name as they stand. This file relies only on each of them being a type the generic
		// method accepts.
		ins.GetComponentsInChildren<BuglyInit>();
		ins.GetComponentsInChildren<EZCameraShake.CameraShaker>();
		ins.GetComponentsInChildren<I2.CoroutineManager>();
		// I2.CoroutineManager on the line above and I2.Loc.CoroutineManager here are two different
		// types that share a short name. Each needs its full namespace to resolve, and each gets
		// its own closed form.
		ins.GetComponentsInChildren<I2.Loc.CoroutineManager>();
		ins.GetComponentsInChildren<I2.Loc.LanguageSource>();
		ins.GetComponentsInChildren<I2.Loc.Localize>();
		ins.GetComponentsInChildren<I2.Loc.LocalizeDropdown>();
		ins.GetComponentsInChildren<I2.Loc.AutoChangeCultureInfo>();
		ins.GetComponentsInChildren<I2.Loc.LocalizationParamsManager>();
		ins.GetComponentsInChildren<I2.Loc.RegisterGlobalParameters>();
		ins.GetComponentsInChildren<I2.Loc.ResourceManager>();
		ins.GetComponentsInChildren<I2.Loc.SetLanguage>();
		ins.GetComponentsInChildren<AudioManager>();
		ins.GetComponentsInChildren<SoundTrigger>();
		ins.GetComponentsInChildren<WeaponController>();
		ins.GetComponentsInChildren<_BattleEffectSystem>();
		ins.GetComponentsInChildren<_BattlePreload>();
		ins.GetComponentsInChildren<_BattleShipUi>();
		ins.GetComponentsInChildren<BlurBg>();
		ins.GetComponentsInChildren<BlurEffect>();
		ins.GetComponentsInChildren<ObjectGroup>();
		ins.GetComponentsInChildren<_AssetsManager>();
		ins.GetComponentsInChildren<__Game__>();
		ins.GetComponentsInChildren<_ChangePlayerImg>();
		ins.GetComponentsInChildren<_Login>();
		ins.GetComponentsInChildren<_LoginBg>();
		ins.GetComponentsInChildren<_LoginLogo>();
		ins.GetComponentsInChildren<_Notice>();
		ins.GetComponentsInChildren<_OpDirector>();
		ins.GetComponentsInChildren<_ServerListItem>();
		ins.GetComponentsInChildren<_ServerNotice>();
		ins.GetComponentsInChildren<_StartAnimation>();
		ins.GetComponentsInChildren<_SwitchServerList>();
		ins.GetComponentsInChildren<AlwaysLookAtNextPosition>();
		ins.GetComponentsInChildren<CameraShakerController>();
		ins.GetComponentsInChildren<Delay>();
		ins.GetComponentsInChildren<DelayDestroy>();
		ins.GetComponentsInChildren<EffectOrderUtil>();
		ins.GetComponentsInChildren<EffectTextGradient>();
		ins.GetComponentsInChildren<ModelAlpha>();
		// Like every line in this method, this call's result is dropped, so changing or removing
		// one line affects only the form it names and never the behaviour of the lines around it.
		ins.GetComponentsInChildren<MovingTracker>();
		ins.GetComponentsInChildren<Orbit2D>();
		ins.GetComponentsInChildren<PrefabLightmapData>();
		ins.GetComponentsInChildren<ShipDie>();
		ins.GetComponentsInChildren<StarFlickering_world>();
		ins.GetComponentsInChildren<TouchRotateModel>();
		ins.GetComponentsInChildren<UIDepth>();
		ins.GetComponentsInChildren<_AnimationRandomDelay>();
		ins.GetComponentsInChildren<_AnimatorContinueOnEnable>();
		ins.GetComponentsInChildren<_BillBoard>();
		ins.GetComponentsInChildren<_BillBoard_UpdatePerFrame>();
		ins.GetComponentsInChildren<_CameraMove>();
		ins.GetComponentsInChildren<_CameraMove_Galaxy>();
		ins.GetComponentsInChildren<_ItemVisibleSetting>();
		ins.GetComponentsInChildren<_WorldTouchPanel>();
		ins.GetComponentsInChildren<TimeManager>();
		ins.GetComponentsInChildren<TouchDrag>();
		ins.GetComponentsInChildren<UpdateManager>();
		ins.GetComponentsInChildren<_CityTouchMove>();
		ins.GetComponentsInChildren<_Downloader>();
		ins.GetComponentsInChildren<_ModelClickable>();
		ins.GetComponentsInChildren<_SubTitle>();
		ins.GetComponentsInChildren<CameraToSpaceScroll>();
		ins.GetComponentsInChildren<_LightPotRunner>();
		ins.GetComponentsInChildren<_PirateAnim>();
		ins.GetComponentsInChildren<_TextCountNum>();
		ins.GetComponentsInChildren<_TextCountNumber>();
		ins.GetComponentsInChildren<_TextCountTime>();
		ins.GetComponentsInChildren<SetGridVisible>();
		ins.GetComponentsInChildren<ImageShine>();
		ins.GetComponentsInChildren<_SBG_broadcast>();
		ins.GetComponentsInChildren<_SBG_fleetShip>();
		ins.GetComponentsInChildren<_SBG_joinPanel>();
		ins.GetComponentsInChildren<_SBG_planetPanel>();
		ins.GetComponentsInChildren<_SpaceBattleGuide>();
		ins.GetComponentsInChildren<_AreaBoard>();
		ins.GetComponentsInChildren<_BaseWarpEffectControl>();
		ins.GetComponentsInChildren<_FleetLine>();
		ins.GetComponentsInChildren<_GalaxyRotate>();
		ins.GetComponentsInChildren<_Galaxy_NameTag>();
		ins.GetComponentsInChildren<_SpaceScroll>();
		ins.GetComponentsInChildren<_WorldMeteor>();
		// The demo types from here down to ValueTypeBindingDemo are searched like any other
		// component. This method doesn't care whether any scene contains them; it only needs them
		// to compile.
		ins.GetComponentsInChildren<HelloWorld>();
		ins.GetComponentsInChildren<Invocation>();
		ins.GetComponentsInChildren<DelegateDemo>();
		ins.GetComponentsInChildren<Inheritance>();
		ins.GetComponentsInChildren<CLRRedirectionDemo>();
		ins.GetComponentsInChildren<CoroutineDemo>();
		ins.GetComponentsInChildren<MonoBehaviourAdapter.Adaptor>();
		ins.GetComponentsInChildren<MonoBehaviourDemo>();
		ins.GetComponentsInChildren<ReflectionDemo>();
		ins.GetComponentsInChildren<LitJsonDemo>();
		ins.GetComponentsInChildren<ValueTypeBindingDemo>();
		ins.GetComponentsInChildren<CameraManager>();
		ins.GetComponentsInChildren<_Scheduler>();
		ins.GetComponentsInChildren<FeatureSwitch>();
		ins.GetComponentsInChildren<_LoadingProfiler>();
		ins.GetComponentsInChildren<QuickLocalize>();
		ins.GetComponentsInChildren<_JDHttp>();
		ins.GetComponentsInChildren<_JDSocketManager>();
		ins.GetComponentsInChildren<_NetworkLoading>();
		ins.GetComponentsInChildren<_TouchBlockLayer>();
		ins.GetComponentsInChildren<LocalAccount>();
		ins.GetComponentsInChildren<SDKInterface>();
		ins.GetComponentsInChildren<CameraAdapt>();
		ins.GetComponentsInChildren<ContinuousSlider>();
		// EmptyButton is written under the UnityEngine.UI namespace, like the built-in controls
		// above, although it is listed among the project's own types.
		ins.GetComponentsInChildren<UnityEngine.UI.EmptyButton>();
		ins.GetComponentsInChildren<InputFieldLimit>();
		ins.GetComponentsInChildren<JDCanvasScaler>();
		ins.GetComponentsInChildren<Text4Coord>();
		ins.GetComponentsInChildren<TextUnderLine>();
		ins.GetComponentsInChildren<UIPolygon>();
		ins.GetComponentsInChildren<CameraRotateRound>();
		ins.GetComponentsInChildren<_AlertError>();
		ins.GetComponentsInChildren<_AlertLoading>();
		ins.GetComponentsInChildren<_AlertOk>();
		ins.GetComponentsInChildren<_AlertYesNo>();
		ins.GetComponentsInChildren<_AlertYesNoWithPrompt>();
		ins.GetComponentsInChildren<_FpsCounter>();
		ins.GetComponentsInChildren<_Hint>();
		ins.GetComponentsInChildren<_HintOld>();
		ins.GetComponentsInChildren<_ListItem>();
		ins.GetComponentsInChildren<_ListView>();
		ins.GetComponentsInChildren<TestTemplate>();
		// Interface type arguments start here. They compile because this overload does not
		// restrict T to Component. At run time each search returns the components, on ins or its
		// descendants, that implement the interface. Transform implements IEnumerable, so in the
		// three-Transform case above this call returns at least those three objects.
		ins.GetComponentsInChildren<System.Collections.IEnumerable>();
		ins.GetComponentsInChildren<UnityEngine.ICanvasRaycastFilter>();
		// A single component that implements several handler interfaces shows up in each of the
		// matching results below. IEventSystemHandler, the base of the pointer, drag, selection
		// and navigation handler interfaces, is listed among them rather than first, because order
		// carries no meaning.
		ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerEnterHandler>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.IEventSystemHandler>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerExitHandler>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerDownHandler>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerUpHandler>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerClickHandler>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.IInitializePotentialDragHandler>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.IBeginDragHandler>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.IDragHandler>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.IEndDragHandler>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.IDropHandler>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.IScrollHandler>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.IUpdateSelectedHandler>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.ISelectHandler>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.IDeselectHandler>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.IMoveHandler>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.ISubmitHandler>();
		ins.GetComponentsInChildren<UnityEngine.EventSystems.ICancelHandler>();
		// These are the engine's UI contracts. An Image, for example, is found by the
		// ICanvasElement, ILayoutElement, IClippable, IMaskable and IMaterialModifier lines,
		// because MaskableGraphic and Image implement them.
		ins.GetComponentsInChildren<UnityEngine.UI.ICanvasElement>();
		ins.GetComponentsInChildren<UnityEngine.ISerializationCallbackReceiver>();
		ins.GetComponentsInChildren<UnityEngine.UI.ILayoutElement>();
		ins.GetComponentsInChildren<UnityEngine.UI.IClippable>();
		ins.GetComponentsInChildren<UnityEngine.UI.IMaskable>();
		ins.GetComponentsInChildren<UnityEngine.UI.IMaterialModifier>();
		ins.GetComponentsInChildren<UnityEngine.UI.IClipper>();
		ins.GetComponentsInChildren<UnityEngine.UI.ILayoutGroup>();
		ins.GetComponentsInChildren<UnityEngine.UI.ILayoutController>();
		ins.GetComponentsInChildren<UnityEngine.UI.ILayoutSelfController>();
		ins.GetComponentsInChildren<UnityEngine.UI.ILayoutIgnorer>();
		ins.GetComponentsInChildren<UnityEngine.UI.IMeshModifier>();
		// I2.Loc.ILocalizationParamsManager is a third-party interface. The search matches any
		// component in the hierarchy that implements it, whatever namespace the component comes
		// from.
		ins.GetComponentsInChildren<I2.Loc.ILocalizationParamsManager>();
		// System.IComparable is a framework interface, so the search matches any engine or project
		// component type in the hierarchy that implements it.
		ins.GetComponentsInChildren<System.IComparable>();
		// _PlanetEffect is a class placed after the interfaces. It is searched the same way as the
		// earlier component entries, and its position changes nothing.
		ins.GetComponentsInChildren<_PlanetEffect>();
		// This last entry names an ILRuntime type. After it the method returns, with nothing kept
		// from any of its searches.
		ins.GetComponentsInChildren<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>();
	}
}
