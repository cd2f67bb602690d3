/*
 * Calls the generic AssetBundle.LoadAssetAsync<T> on one bundle, once for each of a long list of
 * engine, UI, event-system and project types, always with string.Empty as the name. No returned
 * request is stored, read or awaited, so the only thing that differs from line to line is the type
 * argument. Each line therefore compiles to a direct reference to one closed instantiation of
 * LoadAssetAsync, which an ahead-of-time build can then include. The method keeps no state, and
 * its calls have no order dependency. Deleting a line removes only the reference for that one
 * type.
 */
using DG.Tweening;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

partial class CLR_StaticRef
{
    /// <summary>
    /// Takes the bundle to call on and a string. Every call below passes string.Empty rather than a
    /// name supplied by the caller, so each call's argument list is fixed and only T changes. The
    /// method returns nothing and keeps none of the AssetBundleRequest objects it gets back, so it
    /// ends as soon as the last line has been issued. To cover another type, add one line of the
    /// same shape anywhere in the body.
    /// </summary>
    public static void Method_AssetBundle_LoadAssetAsync(UnityEngine.AssetBundle ins, string arg_0)
    {
        // Runs first, so a null ins makes this instance call throw NullReferenceException before
        // any later line runs, and the whole method stops there; no check comes before it.
        // AssetBundle itself can be T here because the only requirement on T is that it derives
        // from UnityEngine.Object.
        ins.LoadAssetAsync<UnityEngine.AssetBundle>(string.Empty);
        // Each type argument must satisfy LoadAssetAsync's constraint that T derives from
        // UnityEngine.Object, or this file will not compile. AssetBundleManifest and
        // ScriptableObject both meet it, as does every other entry, since the file builds only if
        // all of them do.
        ins.LoadAssetAsync<UnityEngine.AssetBundleManifest>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ScriptableObject>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Behaviour>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.BillboardAsset>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.BillboardRenderer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Camera>(string.Empty);
        // Base types such as Component, Behaviour and Renderer are listed next to their
        // subclasses. A base-type instantiation does not cover a derived one:
        // LoadAssetAsync<Renderer> and LoadAssetAsync<MeshRenderer> are separate closed methods,
        // so each type needs its own line to be referenced.
        ins.LoadAssetAsync<UnityEngine.Component>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ComputeShader>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.FlareLayer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.GameObject>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.OcclusionArea>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.OcclusionPortal>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.RenderSettings>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.QualitySettings>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.MeshFilter>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.SkinnedMeshRenderer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Flare>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.LensFlare>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Renderer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Projector>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Skybox>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.TrailRenderer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.LineRenderer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.LightProbes>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.LightmapSettings>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.MeshRenderer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.GUIElement>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.GUITexture>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.GUILayer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Light>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.LightProbeGroup>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.LightProbeProxyVolume>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.LODGroup>(string.Empty);
        // Asset types such as Mesh sit in the same list as component types such as MeshRenderer.
        // The method makes no distinction between them, because only the type argument matters and
        // the name passed is the same for every call.
        ins.LoadAssetAsync<UnityEngine.Mesh>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.MonoBehaviour>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Motion>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.NetworkView>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.RectTransform>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ReflectionProbe>(string.Empty);
        // Types from nested namespaces are written fully qualified, so no using directive is
        // needed for them. The same applies to UnityEngine.AI, UnityEngine.Audio,
        // UnityEngine.Networking.Match, UnityEngine.EventSystems and UnityEngine.UI further down.
        ins.LoadAssetAsync<UnityEngine.Rendering.GraphicsSettings>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Shader>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Material>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ShaderVariantCollection>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Sprite>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.SpriteRenderer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ProceduralMaterial>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ProceduralTexture>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.TextAsset>(string.Empty);
        // Texture and its subclasses on the following lines are distinct instantiations. For
        // example, adding a line for Texture2D does not make the Texture line redundant, nor the
        // other way round, since each names a different closed method.
        ins.LoadAssetAsync<UnityEngine.Texture>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Texture2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Cubemap>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Texture3D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Texture2DArray>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.CubemapArray>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.SparseTexture>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.RenderTexture>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Transform>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.WindZone>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ParticleSystem>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ParticleSystemRenderer>(string.Empty);
        // The 3D physics types begin here and the 2D ones begin at CircleCollider2D. Collider and
        // Collider2D, and Joint and Joint2D, meet only at Component, so neither group's lines
        // stand in for the other's.
        ins.LoadAssetAsync<UnityEngine.Rigidbody>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Joint>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.HingeJoint>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.SpringJoint>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.FixedJoint>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.CharacterJoint>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ConfigurableJoint>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ConstantForce>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Collider>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.BoxCollider>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.SphereCollider>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.MeshCollider>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.CapsuleCollider>(string.Empty);
        // Physics materials are assets rather than components, yet they follow the same pattern as
        // the collider lines around them. What matters is derivation from UnityEngine.Object, not
        // whether the type attaches to a GameObject.
        ins.LoadAssetAsync<UnityEngine.PhysicMaterial>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.CharacterController>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.CircleCollider2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.BoxCollider2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Joint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AreaEffector2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.PlatformEffector2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Rigidbody2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Collider2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.EdgeCollider2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.CapsuleCollider2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.PolygonCollider2D>(string.Empty);
        // AnchoredJoint2D is a base of several joint types listed after it. As with the other base
        // types, listing it does not reference LoadAssetAsync for any of its subclasses.
        ins.LoadAssetAsync<UnityEngine.AnchoredJoint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.SpringJoint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.DistanceJoint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.FrictionJoint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.HingeJoint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.RelativeJoint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.SliderJoint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.TargetJoint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.FixedJoint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.WheelJoint2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.PhysicsMaterial2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.PhysicsUpdateBehaviour2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.ConstantForce2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Effector2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.BuoyancyEffector2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.PointEffector2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.SurfaceEffector2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.WheelCollider>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Cloth>(string.Empty);
        // Navigation types live in UnityEngine.AI and are qualified in full. The same call shape
        // with string.Empty is kept here, so nothing about these lines needs different handling.
        ins.LoadAssetAsync<UnityEngine.AI.NavMeshAgent>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AI.NavMeshObstacle>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AI.OffMeshLink>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AudioClip>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AudioListener>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AudioSource>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AudioReverbZone>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AudioLowPassFilter>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AudioHighPassFilter>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AudioDistortionFilter>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AudioEchoFilter>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AudioChorusFilter>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AudioReverbFilter>(string.Empty);
        // AudioMixer, AudioMixerSnapshot and AudioMixerGroup come from UnityEngine.Audio. They are
        // separate types from the UnityEngine audio components listed just above, despite the
        // similar names, so each has its own line.
        ins.LoadAssetAsync<UnityEngine.Audio.AudioMixer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Audio.AudioMixerSnapshot>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Audio.AudioMixerGroup>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.WebCamTexture>(string.Empty);
        // AnimatorOverrideController derives from RuntimeAnimatorController, yet the derived type
        // appears four lines before its base. This shows that the list follows no inheritance
        // order, and that the position of a line has no effect.
        ins.LoadAssetAsync<UnityEngine.AnimatorOverrideController>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.AnimationClip>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Animation>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Animator>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.RuntimeAnimatorController>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Avatar>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.TerrainData>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Terrain>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Tree>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.GUIText>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.TextMesh>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Font>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.Canvas>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.CanvasGroup>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.CanvasRenderer>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.TerrainCollider>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.GUISkin>(string.Empty);
        // Fully qualified like the other namespaced entries. It still has to derive from
        // UnityEngine.Object for the call to compile, like every other T in this method.
        ins.LoadAssetAsync<UnityEngine.Networking.Match.NetworkMatch>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.StateMachineBehaviour>(string.Empty);
        // UIBehaviour, BaseInputModule, PointerInputModule and BaseRaycaster are abstract, but an
        // abstract type is still a legal T. The constraint asks only that T derives from
        // UnityEngine.Object, not that it can be instantiated.
        ins.LoadAssetAsync<UnityEngine.EventSystems.EventSystem>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.EventSystems.EventTrigger>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.EventSystems.UIBehaviour>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.EventSystems.BaseInput>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.EventSystems.BaseInputModule>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.EventSystems.PointerInputModule>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.EventSystems.StandaloneInputModule>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.EventSystems.BaseRaycaster>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.EventSystems.Physics2DRaycaster>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.EventSystems.PhysicsRaycaster>(string.Empty);
        // The UnityEngine.UI controls follow. Graphic and MaskableGraphic are abstract bases of
        // Image, RawImage and Text, and each still gets its own line because instantiations are
        // per type.
        ins.LoadAssetAsync<UnityEngine.UI.Button>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Dropdown>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Graphic>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.GraphicRaycaster>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Image>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.InputField>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Mask>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.MaskableGraphic>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.RawImage>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.RectMask2D>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Scrollbar>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.ScrollRect>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Selectable>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Slider>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Text>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Toggle>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.ToggleGroup>(string.Empty);
        // The layout helpers include the abstract LayoutGroup and HorizontalOrVerticalLayoutGroup
        // next to their concrete subclasses. The rule is the same as above: one line per closed
        // instantiation wanted.
        ins.LoadAssetAsync<UnityEngine.UI.AspectRatioFitter>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.CanvasScaler>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.ContentSizeFitter>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.GridLayoutGroup>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.HorizontalLayoutGroup>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.LayoutElement>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.LayoutGroup>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.VerticalLayoutGroup>(string.Empty);
        // BaseMeshEffect is the abstract base of Shadow and PositionAsUV1, and Shadow in turn is
        // the base of Outline. All of them are listed individually.
        ins.LoadAssetAsync<UnityEngine.UI.BaseMeshEffect>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Outline>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.PositionAsUV1>(string.Empty);
        ins.LoadAssetAsync<UnityEngine.UI.Shadow>(string.Empty);
        // From here on, the type arguments are declared outside the UnityEngine namespaces, either
        // in the global namespace or under names such as I2 and EZCameraShake. For this file to
        // compile, each must derive from UnityEngine.Object. Renaming, moving or deleting any of
        // those types therefore means editing its line here.
        ins.LoadAssetAsync<BuglyInit>(string.Empty);
        ins.LoadAssetAsync<EZCameraShake.CameraShaker>(string.Empty);
        // I2.CoroutineManager and I2.Loc.CoroutineManager share a simple name but sit in different
        // namespaces. They are two distinct types and two distinct instantiations, not a repeated
        // line, and qualifying both keeps each reference unambiguous.
        ins.LoadAssetAsync<I2.CoroutineManager>(string.Empty);
        ins.LoadAssetAsync<I2.Loc.CoroutineManager>(string.Empty);
        ins.LoadAssetAsync<I2.Loc.LanguageSource>(string.Empty);
        ins.LoadAssetAsync<I2.Loc.Localize>(string.Empty);
        ins.LoadAssetAsync<I2.Loc.LocalizeDropdown>(string.Empty);
        ins.LoadAssetAsync<I2.Loc.AutoChangeCultureInfo>(string.Empty);
        ins.LoadAssetAsync<I2.Loc.LocalizationParamsManager>(string.Empty);
        ins.LoadAssetAsync<I2.Loc.RegisterGlobalParameters>(string.Empty);
        ins.LoadAssetAsync<I2.Loc.ResourceManager>(string.Empty);
        ins.LoadAssetAsync<I2.Loc.SetLanguage>(string.Empty);
        ins.LoadAssetAsync<AudioManager>(string.Empty);
        ins.LoadAssetAsync<SoundTrigger>(string.Empty);
        ins.LoadAssetAsync<WeaponController>(string.Empty);
        ins.LoadAssetAsync<_BattleEffectSystem>(string.Empty);
        ins.LoadAssetAsync<_BattlePreload>(string.Empty);
        ins.LoadAssetAsync<_BattleShipUi>(string.Empty);
        ins.LoadAssetAsync<BlurBg>(string.Empty);
        ins.LoadAssetAsync<BlurEffect>(string.Empty);
        ins.LoadAssetAsync<ObjectGroup>(string.Empty);
        ins.LoadAssetAsync<_AssetsManager>(string.Empty);
        ins.LoadAssetAsync<__Game__>(string.Empty);
        ins.LoadAssetAsync<_ChangePlayerImg>(string.Empty);
        ins.LoadAssetAsync<_Login>(string.Empty);
        ins.LoadAssetAsync<_LoginBg>(string.Empty);
        ins.LoadAssetAsync<_LoginLogo>(string.Empty);
        ins.LoadAssetAsync<_Notice>(string.Empty);
        ins.LoadAssetAsync<_OpDirector>(string.Empty);
        ins.LoadAssetAsync<_ServerListItem>(string.Empty);
        ins.LoadAssetAsync<_ServerNotice>(string.Empty);
        ins.LoadAssetAsync<_StartAnimation>(string.Empty);
        ins.LoadAssetAsync<_SwitchServerList>(string.Empty);
        ins.LoadAssetAsync<AlwaysLookAtNextPosition>(string.Empty);
        ins.LoadAssetAsync<CameraShakerController>(string.Empty);
        ins.LoadAssetAsync<Delay>(string.Empty);
        ins.LoadAssetAsync<DelayDestroy>(string.Empty);
        ins.LoadAssetAsync<EffectOrderUtil>(string.Empty);
        ins.LoadAssetAsync<EffectTextGradient>(string.Empty);
        ins.LoadAssetAsync<ModelAlpha>(string.Empty);
        ins.LoadAssetAsync<MovingTracker>(string.Empty);
        ins.LoadAssetAsync<Orbit2D>(string.Empty);
        ins.LoadAssetAsync<PrefabLightmapData>(string.Empty);
        ins.LoadAssetAsync<ShipDie>(string.Empty);
        ins.LoadAssetAsync<StarFlickering_world>(string.Empty);
        ins.LoadAssetAsync<TouchRotateModel>(string.Empty);
        ins.LoadAssetAsync<UIDepth>(string.Empty);
        ins.LoadAssetAsync<_AnimationRandomDelay>(string.Empty);
        ins.LoadAssetAsync<_AnimatorContinueOnEnable>(string.Empty);
        ins.LoadAssetAsync<_BillBoard>(string.Empty);
        ins.LoadAssetAsync<_BillBoard_UpdatePerFrame>(string.Empty);
        ins.LoadAssetAsync<_CameraMove>(string.Empty);
        ins.LoadAssetAsync<_CameraMove_Galaxy>(string.Empty);
        ins.LoadAssetAsync<_ItemVisibleSetting>(string.Empty);
        ins.LoadAssetAsync<_WorldTouchPanel>(string.Empty);
        ins.LoadAssetAsync<TimeManager>(string.Empty);
        ins.LoadAssetAsync<TouchDrag>(string.Empty);
        ins.LoadAssetAsync<UpdateManager>(string.Empty);
        ins.LoadAssetAsync<_CityTouchMove>(string.Empty);
        ins.LoadAssetAsync<_Downloader>(string.Empty);
        ins.LoadAssetAsync<_ModelClickable>(string.Empty);
        ins.LoadAssetAsync<_SubTitle>(string.Empty);
        ins.LoadAssetAsync<CameraToSpaceScroll>(string.Empty);
        ins.LoadAssetAsync<_LightPotRunner>(string.Empty);
        ins.LoadAssetAsync<_PirateAnim>(string.Empty);
        // _TextCountNum, _TextCountNumber and _TextCountTime are three separate type names, so
        // these are three separate lines rather than repeats of one type.
        ins.LoadAssetAsync<_TextCountNum>(string.Empty);
        ins.LoadAssetAsync<_TextCountNumber>(string.Empty);
        ins.LoadAssetAsync<_TextCountTime>(string.Empty);
        ins.LoadAssetAsync<SetGridVisible>(string.Empty);
        ins.LoadAssetAsync<ImageShine>(string.Empty);
        ins.LoadAssetAsync<_SBG_broadcast>(string.Empty);
        ins.LoadAssetAsync<_SBG_fleetShip>(string.Empty);
        ins.LoadAssetAsync<_SBG_joinPanel>(string.Empty);
        ins.LoadAssetAsync<_SBG_planetPanel>(string.Empty);
        ins.LoadAssetAsync<_SpaceBattleGuide>(string.Empty);
        ins.LoadAssetAsync<_AreaBoard>(string.Empty);
        ins.LoadAssetAsync<_BaseWarpEffectControl>(string.Empty);
        ins.LoadAssetAsync<_FleetLine>(string.Empty);
        ins.LoadAssetAsync<_GalaxyRotate>(string.Empty);
        ins.LoadAssetAsync<_Galaxy_NameTag>(string.Empty);
        ins.LoadAssetAsync<_SpaceScroll>(string.Empty);
        ins.LoadAssetAsync<_WorldMeteor>(string.Empty);
        // The entries from here through ValueTypeBindingDemo are used exactly as written. This
        // method does nothing with them beyond naming each one as T, the same as for every other
        // type in the list.
        ins.LoadAssetAsync<HelloWorld>(string.Empty);
        ins.LoadAssetAsync<Invocation>(string.Empty);
        ins.LoadAssetAsync<DelegateDemo>(string.Empty);
        ins.LoadAssetAsync<Inheritance>(string.Empty);
        ins.LoadAssetAsync<CLRRedirectionDemo>(string.Empty);
        ins.LoadAssetAsync<CoroutineDemo>(string.Empty);
        // A dotted T such as MonoBehaviourAdapter.Adaptor names one type, whether it is nested in
        // another type or placed in a namespace. The call is identical either way, provided it
        // resolves to a single type deriving from UnityEngine.Object.
        ins.LoadAssetAsync<MonoBehaviourAdapter.Adaptor>(string.Empty);
        ins.LoadAssetAsync<MonoBehaviourDemo>(string.Empty);
        ins.LoadAssetAsync<ReflectionDemo>(string.Empty);
        ins.LoadAssetAsync<LitJsonDemo>(string.Empty);
        ins.LoadAssetAsync<ValueTypeBindingDemo>(string.Empty);
        ins.LoadAssetAsync<CameraManager>(string.Empty);
        // The remaining lines keep the same pattern. No call reads a result or depends on an
        // earlier call having finished, so new entries can go anywhere in the body.
        ins.LoadAssetAsync<_Scheduler>(string.Empty);
        ins.LoadAssetAsync<FeatureSwitch>(string.Empty);
        ins.LoadAssetAsync<_LoadingProfiler>(string.Empty);
        ins.LoadAssetAsync<QuickLocalize>(string.Empty);
        ins.LoadAssetAsync<_JDHttp>(string.Empty);
        ins.LoadAssetAsync<_JDSocketManager>(string.Empty);
        ins.LoadAssetAsync<_NetworkLoading>(string.Empty);
        ins.LoadAssetAsync<_TouchBlockLayer>(string.Empty);
        ins.LoadAssetAsync<LocalAccount>(string.Empty);
        ins.LoadAssetAsync<SDKInterface>(string.Empty);
        ins.LoadAssetAsync<CameraAdapt>(string.Empty);
        ins.LoadAssetAsync<ContinuousSlider>(string.Empty);
        // This entry carries the UnityEngine.UI prefix but appears among the later entries.
        // Because placement has no effect, where a new line goes is free; only the type argument
        // it names counts.
        ins.LoadAssetAsync<UnityEngine.UI.EmptyButton>(string.Empty);
        ins.LoadAssetAsync<InputFieldLimit>(string.Empty);
        ins.LoadAssetAsync<JDCanvasScaler>(string.Empty);
        ins.LoadAssetAsync<Text4Coord>(string.Empty);
        ins.LoadAssetAsync<TextUnderLine>(string.Empty);
        ins.LoadAssetAsync<UIPolygon>(string.Empty);
        ins.LoadAssetAsync<CameraRotateRound>(string.Empty);
        ins.LoadAssetAsync<_AlertError>(string.Empty);
        ins.LoadAssetAsync<_AlertLoading>(string.Empty);
        ins.LoadAssetAsync<_AlertOk>(string.Empty);
        ins.LoadAssetAsync<_AlertYesNo>(string.Empty);
        ins.LoadAssetAsync<_AlertYesNoWithPrompt>(string.Empty);
        ins.LoadAssetAsync<_FpsCounter>(string.Empty);
        ins.LoadAssetAsync<_Hint>(string.Empty);
        ins.LoadAssetAsync<_HintOld>(string.Empty);
        ins.LoadAssetAsync<_ListItem>(string.Empty);
        ins.LoadAssetAsync<_ListView>(string.Empty);
        // The list ends here and the method returns. A type listed twice would only repeat a
        // reference to the same closed method and add no new instantiation, so check for an
        // existing line before adding one.
        ins.LoadAssetAsync<TestTemplate>(string.Empty);
    }
}
