/*
 * Holds one static method on the partial class CLR_StaticRef. It calls the generic
 * GameObject.GetComponents<T>() once for each of a long list of concrete type arguments and
 * discards every array that comes back. Because each statement names a closed type argument, the
 * compiled assembly holds a direct reference to each of those GetComponents instantiations. The
 * list covers engine components, event-system and UI types, third-party and game scripts, demo
 * scripts and interfaces. The statements share no state and need no order, and running the method
 * only performs the lookups and allocates the arrays they return.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.Reflection;
using ILRuntime.CLR.Utils;
using UnityEngine.UI;

partial class CLR_StaticRef
{
    /// <summary>
    /// Takes the GameObject to query; it returns nothing and changes nothing on the object, because
    /// every result is dropped. A null ins makes the first call throw a NullReferenceException, so
    /// none of the later statements run. To cover another type, add one more line of the same form;
    /// the type argument must resolve at compile time, and deleting a line removes that closed
    /// instantiation from the compiled code.
    /// </summary>
    static public void Method_GameObject_GetComponents(UnityEngine.GameObject ins)
    {
        // Base classes such as Behaviour, Renderer, Joint and Collider get their own lines beside
        // their subclasses, because GetComponents<Behaviour> and GetComponents<Camera> are
        // distinct instantiations. At runtime the base query also matches derived components: on
        // an object holding a Camera and an AudioListener, GetComponents<Behaviour>() returns two
        // elements while GetComponents<Camera>() returns one.
        ins.GetComponents<UnityEngine.Behaviour>();
        ins.GetComponents<UnityEngine.BillboardRenderer>();
        ins.GetComponents<UnityEngine.Camera>();
        ins.GetComponents<UnityEngine.FlareLayer>();
        ins.GetComponents<UnityEngine.OcclusionArea>();
        ins.GetComponents<UnityEngine.OcclusionPortal>();
        ins.GetComponents<UnityEngine.MeshFilter>();
        ins.GetComponents<UnityEngine.SkinnedMeshRenderer>();
        ins.GetComponents<UnityEngine.LensFlare>();
        ins.GetComponents<UnityEngine.Renderer>();
        ins.GetComponents<UnityEngine.Projector>();
        ins.GetComponents<UnityEngine.Skybox>();
        ins.GetComponents<UnityEngine.TrailRenderer>();
        ins.GetComponents<UnityEngine.LineRenderer>();
        ins.GetComponents<UnityEngine.MeshRenderer>();
        // Every type argument must be declared in a referenced assembly. If any of these GUI
        // types, or any other type in the list, is not declared there, this single line stops the
        // whole file from compiling.
        ins.GetComponents<UnityEngine.GUIElement>();
        ins.GetComponents<UnityEngine.GUITexture>();
        ins.GetComponents<UnityEngine.GUILayer>();
        ins.GetComponents<UnityEngine.Light>();
        ins.GetComponents<UnityEngine.LightProbeGroup>();
        ins.GetComponents<UnityEngine.LightProbeProxyVolume>();
        ins.GetComponents<UnityEngine.LODGroup>();
        ins.GetComponents<UnityEngine.MonoBehaviour>();
        ins.GetComponents<UnityEngine.NetworkView>();
        ins.GetComponents<UnityEngine.RectTransform>();
        ins.GetComponents<UnityEngine.ReflectionProbe>();
        ins.GetComponents<UnityEngine.SpriteRenderer>();
        // RectTransform derives from Transform and an object carries exactly one Transform, so on
        // a UI object GetComponents<Transform>() returns a one-element array holding the
        // RectTransform.
        ins.GetComponents<UnityEngine.Transform>();
        ins.GetComponents<UnityEngine.WindZone>();
        // When ins has no component of the requested type the call returns an empty array rather
        // than null, so each line is harmless on objects that lack that component.
        ins.GetComponents<UnityEngine.ParticleSystem>();
        ins.GetComponents<UnityEngine.ParticleSystemRenderer>();
        ins.GetComponents<UnityEngine.Rigidbody>();
        ins.GetComponents<UnityEngine.Joint>();
        ins.GetComponents<UnityEngine.HingeJoint>();
        ins.GetComponents<UnityEngine.SpringJoint>();
        ins.GetComponents<UnityEngine.FixedJoint>();
        ins.GetComponents<UnityEngine.CharacterJoint>();
        ins.GetComponents<UnityEngine.ConfigurableJoint>();
        ins.GetComponents<UnityEngine.ConstantForce>();
        ins.GetComponents<UnityEngine.Collider>();
        ins.GetComponents<UnityEngine.BoxCollider>();
        ins.GetComponents<UnityEngine.SphereCollider>();
        ins.GetComponents<UnityEngine.MeshCollider>();
        ins.GetComponents<UnityEngine.CapsuleCollider>();
        ins.GetComponents<UnityEngine.CharacterController>();
        // The 2D physics types form a hierarchy separate from the 3D ones:
        // GetComponents<Collider>() never returns a BoxCollider2D. That is why Collider2D and
        // Joint2D need lines of their own.
        ins.GetComponents<UnityEngine.CircleCollider2D>();
        ins.GetComponents<UnityEngine.BoxCollider2D>();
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
        ins.GetComponents<UnityEngine.Effector2D>();
        ins.GetComponents<UnityEngine.BuoyancyEffector2D>();
        ins.GetComponents<UnityEngine.PointEffector2D>();
        ins.GetComponents<UnityEngine.SurfaceEffector2D>();
        ins.GetComponents<UnityEngine.WheelCollider>();
        ins.GetComponents<UnityEngine.Cloth>();
        // These navigation types are written with the full UnityEngine.AI prefix because the using
        // directives at the top do not import that namespace.
        ins.GetComponents<UnityEngine.AI.NavMeshAgent>();
        ins.GetComponents<UnityEngine.AI.NavMeshObstacle>();
        ins.GetComponents<UnityEngine.AI.OffMeshLink>();
        ins.GetComponents<UnityEngine.AudioListener>();
        ins.GetComponents<UnityEngine.AudioSource>();
        ins.GetComponents<UnityEngine.AudioReverbZone>();
        ins.GetComponents<UnityEngine.AudioLowPassFilter>();
        ins.GetComponents<UnityEngine.AudioHighPassFilter>();
        ins.GetComponents<UnityEngine.AudioDistortionFilter>();
        ins.GetComponents<UnityEngine.AudioEchoFilter>();
        ins.GetComponents<UnityEngine.AudioChorusFilter>();
        ins.GetComponents<UnityEngine.AudioReverbFilter>();
        ins.GetComponents<UnityEngine.Animation>();
        ins.GetComponents<UnityEngine.Animator>();
        ins.GetComponents<UnityEngine.Terrain>();
        ins.GetComponents<UnityEngine.Tree>();
        ins.GetComponents<UnityEngine.GUIText>();
        ins.GetComponents<UnityEngine.TextMesh>();
        ins.GetComponents<UnityEngine.Canvas>();
        ins.GetComponents<UnityEngine.CanvasGroup>();
        ins.GetComponents<UnityEngine.CanvasRenderer>();
        ins.GetComponents<UnityEngine.TerrainCollider>();
        ins.GetComponents<UnityEngine.Networking.Match.NetworkMatch>();
        // From here the list moves to event-system and UI types. UIBehaviour is the base of most
        // of them, so on an object with a Button and an Image, GetComponents<UIBehaviour>()
        // returns both, while GetComponents<Button>() returns one.
        ins.GetComponents<UnityEngine.EventSystems.EventSystem>();
        ins.GetComponents<UnityEngine.EventSystems.EventTrigger>();
        ins.GetComponents<UnityEngine.EventSystems.UIBehaviour>();
        ins.GetComponents<UnityEngine.EventSystems.BaseInput>();
        ins.GetComponents<UnityEngine.EventSystems.BaseInputModule>();
        ins.GetComponents<UnityEngine.EventSystems.PointerInputModule>();
        ins.GetComponents<UnityEngine.EventSystems.StandaloneInputModule>();
        ins.GetComponents<UnityEngine.EventSystems.BaseRaycaster>();
        ins.GetComponents<UnityEngine.EventSystems.Physics2DRaycaster>();
        ins.GetComponents<UnityEngine.EventSystems.PhysicsRaycaster>();
        // Abstract bases such as Graphic, MaskableGraphic, Selectable, LayoutGroup and
        // BaseMeshEffect are listed next to their concrete subclasses. An abstract type argument
        // works because GetComponents only matches instances already attached and never creates
        // one.
        ins.GetComponents<UnityEngine.UI.Button>();
        ins.GetComponents<UnityEngine.UI.Dropdown>();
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
        ins.GetComponents<UnityEngine.UI.GridLayoutGroup>();
        ins.GetComponents<UnityEngine.UI.HorizontalLayoutGroup>();
        ins.GetComponents<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>();
        ins.GetComponents<UnityEngine.UI.LayoutElement>();
        ins.GetComponents<UnityEngine.UI.LayoutGroup>();
        ins.GetComponents<UnityEngine.UI.VerticalLayoutGroup>();
        ins.GetComponents<UnityEngine.UI.BaseMeshEffect>();
        ins.GetComponents<UnityEngine.UI.Outline>();
        ins.GetComponents<UnityEngine.UI.PositionAsUV1>();
        ins.GetComponents<UnityEngine.UI.Shadow>();
        // The rest of the list names types outside the engine namespaces. Some are written fully
        // qualified and most by simple name, so each simple name must resolve through this file's
        // using directives or the global namespace.
        ins.GetComponents<BuglyInit>();
        ins.GetComponents<EZCameraShake.CameraShaker>();
        // Two types named CoroutineManager in different namespaces are distinct type arguments,
        // each with its own instantiation, so both lines are needed.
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
        // Game scripts are queried exactly like engine components. At runtime each call returns
        // only the instances of that exact class or its subclasses on ins, so classes with related
        // names, such as the three _TextCountNum variants below, never show up in each other's
        // results unless one derives from another.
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
        // The demo types are handled like any other script; each line only needs the type to be
        // visible to this assembly when it compiles.
        ins.GetComponents<HelloWorld>();
        ins.GetComponents<Invocation>();
        ins.GetComponents<DelegateDemo>();
        ins.GetComponents<Inheritance>();
        ins.GetComponents<CLRRedirectionDemo>();
        ins.GetComponents<CoroutineDemo>();
        // Adaptor is a nested type, named through its enclosing type MonoBehaviourAdapter, and it
        // forms its own instantiation like the top-level types around it.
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
        // EmptyButton is written with the UnityEngine.UI prefix, so it binds only to a type
        // declared in that namespace and cannot pick up a type of the same name elsewhere.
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
        // Every type argument from here to the interface block's end is an interface.
        // GetComponents<T> accepts them because this overload does not constrain T to Component,
        // and at runtime it returns each component on ins that implements the interface. A script
        // implementing both IPointerClickHandler and IPointerDownHandler appears in both results.
        ins.GetComponents<System.Collections.IEnumerable>();
        ins.GetComponents<UnityEngine.ICanvasRaycastFilter>();
        ins.GetComponents<UnityEngine.EventSystems.IPointerEnterHandler>();
        // The other pointer, drag, selection and submit handler interfaces in this run all extend
        // IEventSystemHandler, so its query matches any component implementing at least one of
        // them.
        ins.GetComponents<UnityEngine.EventSystems.IEventSystemHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IPointerExitHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IPointerDownHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IPointerUpHandler>();
        ins.GetComponents<UnityEngine.EventSystems.IPointerClickHandler>();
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
        // The UI interfaces are implemented by the built-in UI components listed earlier, so on an
        // object with an Image, queries such as ICanvasElement, IClippable or IMaskable each
        // return that Image alongside any other implementing component.
        ins.GetComponents<UnityEngine.UI.ICanvasElement>();
        ins.GetComponents<UnityEngine.ISerializationCallbackReceiver>();
        ins.GetComponents<UnityEngine.UI.ILayoutElement>();
        ins.GetComponents<UnityEngine.UI.IClippable>();
        ins.GetComponents<UnityEngine.UI.IMaskable>();
        ins.GetComponents<UnityEngine.UI.IMaterialModifier>();
        ins.GetComponents<UnityEngine.UI.IClipper>();
        ins.GetComponents<UnityEngine.UI.ILayoutGroup>();
        // ILayoutGroup and ILayoutSelfController both extend ILayoutController, so at runtime this
        // query returns the union of what those two queries find.
        ins.GetComponents<UnityEngine.UI.ILayoutController>();
        ins.GetComponents<UnityEngine.UI.ILayoutSelfController>();
        ins.GetComponents<UnityEngine.UI.ILayoutIgnorer>();
        ins.GetComponents<UnityEngine.UI.IMeshModifier>();
        ins.GetComponents<I2.Loc.ILocalizationParamsManager>();
        // IComparable and IEnumerable are general .NET interfaces; their queries return only the
        // components on ins whose classes implement them, and an empty array when none do.
        ins.GetComponents<System.IComparable>();
        // _PlanetEffect comes after the interfaces rather than with the other game scripts. Its
        // position has no effect, since no call depends on another's result.
        ins.GetComponents<_PlanetEffect>();
        // CrossBindingAdaptorType resolves through the ILRuntime using directives at the top of
        // the file. Its query returns each component on ins that is of, or implements, that type.
        ins.GetComponents<CrossBindingAdaptorType>();
    }
}
