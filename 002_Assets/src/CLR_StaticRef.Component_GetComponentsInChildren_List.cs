/*
 * Runs Unity's generic GetComponentsInChildren lookup over the hierarchy under one Component, once
 * for each type argument in a long fixed sequence of engine, physics, audio, UI, localisation and
 * project types and interfaces. The single static method takes the component as ins and gives each
 * query its own newly allocated List of the matching element type, so no list is shared between
 * calls and no query's result feeds another. The method keeps no state and returns nothing, so the
 * order of the lines changes no result; it only fixes the order in which the hierarchy walks run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EZCameraShake;

partial class CLR_StaticRef
{
    /// <summary>
    /// Every statement below is an instance call on ins, so a null ins throws
    /// NullReferenceException at the first call, the Behaviour query, and none of the later lookups
    /// run. Each call walks ins's own GameObject and all of its descendants; this list overload
    /// passes no includeInactive flag, so inactive children are skipped. Work grows with hierarchy
    /// size times the number of queries, here 296 separate walks, so each added line adds one more
    /// full traversal.
    /// </summary>
    public static void Method_Component_GetComponentsInChildren(Component ins, List<Component> arg_0)
    {
        // Behaviour is the base class of many types queried further down, including Camera, Light,
        // AudioSource, MonoBehaviour and the UI components, so this one query already matches
        // those objects, and the narrower queries later return subsets of it. For example, a child
        // holding a Camera and an AudioSource adds two entries here, then one entry each to the
        // Camera and AudioSource queries.
        ins.GetComponentsInChildren<Behaviour>(new List<Behaviour>());
        ins.GetComponentsInChildren<BillboardRenderer>(new List<BillboardRenderer>());
        ins.GetComponentsInChildren<Camera>(new List<Camera>());
        ins.GetComponentsInChildren<FlareLayer>(new List<FlareLayer>());
        ins.GetComponentsInChildren<OcclusionArea>(new List<OcclusionArea>());
        ins.GetComponentsInChildren<OcclusionPortal>(new List<OcclusionPortal>());
        // MeshFilter derives from Component rather than Renderer, so only this query finds it,
        // while the renderer types on the nearby lines are also found by the base Renderer query.
        ins.GetComponentsInChildren<MeshFilter>(new List<MeshFilter>());
        ins.GetComponentsInChildren<SkinnedMeshRenderer>(new List<SkinnedMeshRenderer>());
        ins.GetComponentsInChildren<LensFlare>(new List<LensFlare>());
        // Renderer is the shared base of the SkinnedMeshRenderer, TrailRenderer, LineRenderer,
        // MeshRenderer, SpriteRenderer, BillboardRenderer and ParticleSystemRenderer queried
        // around it. A GameObject with one MeshRenderer therefore appears once in this list and
        // once in the MeshRenderer list.
        ins.GetComponentsInChildren<Renderer>(new List<Renderer>());
        ins.GetComponentsInChildren<Projector>(new List<Projector>());
        ins.GetComponentsInChildren<Skybox>(new List<Skybox>());
        ins.GetComponentsInChildren<TrailRenderer>(new List<TrailRenderer>());
        ins.GetComponentsInChildren<LineRenderer>(new List<LineRenderer>());
        ins.GetComponentsInChildren<MeshRenderer>(new List<MeshRenderer>());
        ins.GetComponentsInChildren<GUIElement>(new List<GUIElement>());
        ins.GetComponentsInChildren<GUITexture>(new List<GUITexture>());
        ins.GetComponentsInChildren<GUILayer>(new List<GUILayer>());
        ins.GetComponentsInChildren<Light>(new List<Light>());
        ins.GetComponentsInChildren<LightProbeGroup>(new List<LightProbeGroup>());
        ins.GetComponentsInChildren<LightProbeProxyVolume>(new List<LightProbeProxyVolume>());
        ins.GetComponentsInChildren<LODGroup>(new List<LODGroup>());
        // MonoBehaviour matches every script component under ins, including any of the project
        // types queried from the BuglyInit line onward that derive from it, so this is the widest
        // class-based script query in the method.
        ins.GetComponentsInChildren<MonoBehaviour>(new List<MonoBehaviour>());
        ins.GetComponentsInChildren<NetworkView>(new List<NetworkView>());
        // RectTransform derives from Transform, so every object found here is found again by the
        // Transform query three lines below. That query matches each searched GameObject, because
        // each GameObject has exactly one Transform. Example: an active root with two active
        // children gives three Transforms, and those children that carry a RectTransform also
        // appear in this list.
        ins.GetComponentsInChildren<RectTransform>(new List<RectTransform>());
        ins.GetComponentsInChildren<ReflectionProbe>(new List<ReflectionProbe>());
        ins.GetComponentsInChildren<SpriteRenderer>(new List<SpriteRenderer>());
        ins.GetComponentsInChildren<Transform>(new List<Transform>());
        ins.GetComponentsInChildren<WindZone>(new List<WindZone>());
        // ParticleSystem and ParticleSystemRenderer are separate components; the renderer is also
        // matched by the earlier Renderer query, the ParticleSystem itself is not.
        ins.GetComponentsInChildren<ParticleSystem>(new List<ParticleSystem>());
        ins.GetComponentsInChildren<ParticleSystemRenderer>(new List<ParticleSystemRenderer>());
        // HingeJoint, SpringJoint, FixedJoint, CharacterJoint and ConfigurableJoint all derive
        // from Joint, so each such joint is matched by the Joint query on the next line and again
        // by the query for its own type.
        ins.GetComponentsInChildren<Rigidbody>(new List<Rigidbody>());
        ins.GetComponentsInChildren<Joint>(new List<Joint>());
        ins.GetComponentsInChildren<HingeJoint>(new List<HingeJoint>());
        ins.GetComponentsInChildren<SpringJoint>(new List<SpringJoint>());
        ins.GetComponentsInChildren<FixedJoint>(new List<FixedJoint>());
        ins.GetComponentsInChildren<CharacterJoint>(new List<CharacterJoint>());
        ins.GetComponentsInChildren<ConfigurableJoint>(new List<ConfigurableJoint>());
        ins.GetComponentsInChildren<ConstantForce>(new List<ConstantForce>());
        // Collider is the base of the Box, Sphere, Mesh and Capsule colliders,
        // CharacterController, WheelCollider and TerrainCollider queried here and further down, so
        // each of those components is also counted by this line.
        ins.GetComponentsInChildren<Collider>(new List<Collider>());
        ins.GetComponentsInChildren<BoxCollider>(new List<BoxCollider>());
        ins.GetComponentsInChildren<SphereCollider>(new List<SphereCollider>());
        ins.GetComponentsInChildren<MeshCollider>(new List<MeshCollider>());
        ins.GetComponentsInChildren<CapsuleCollider>(new List<CapsuleCollider>());
        ins.GetComponentsInChildren<CharacterController>(new List<CharacterController>());
        // The 2D physics types follow the same base-and-derived pattern: Collider2D covers the 2D
        // colliders, Joint2D covers every 2D joint and AnchoredJoint2D a subset of them, and
        // Effector2D covers the area, platform, buoyancy, point and surface effectors. Here some
        // derived types are queried before their base; since the queries are independent, that
        // order has no effect on the lists.
        ins.GetComponentsInChildren<CircleCollider2D>(new List<CircleCollider2D>());
        ins.GetComponentsInChildren<BoxCollider2D>(new List<BoxCollider2D>());
        ins.GetComponentsInChildren<Joint2D>(new List<Joint2D>());
        ins.GetComponentsInChildren<AreaEffector2D>(new List<AreaEffector2D>());
        ins.GetComponentsInChildren<PlatformEffector2D>(new List<PlatformEffector2D>());
        ins.GetComponentsInChildren<Rigidbody2D>(new List<Rigidbody2D>());
        ins.GetComponentsInChildren<Collider2D>(new List<Collider2D>());
        ins.GetComponentsInChildren<EdgeCollider2D>(new List<EdgeCollider2D>());
        ins.GetComponentsInChildren<CapsuleCollider2D>(new List<CapsuleCollider2D>());
        ins.GetComponentsInChildren<PolygonCollider2D>(new List<PolygonCollider2D>());
        ins.GetComponentsInChildren<AnchoredJoint2D>(new List<AnchoredJoint2D>());
        ins.GetComponentsInChildren<SpringJoint2D>(new List<SpringJoint2D>());
        ins.GetComponentsInChildren<DistanceJoint2D>(new List<DistanceJoint2D>());
        ins.GetComponentsInChildren<FrictionJoint2D>(new List<FrictionJoint2D>());
        ins.GetComponentsInChildren<HingeJoint2D>(new List<HingeJoint2D>());
        ins.GetComponentsInChildren<RelativeJoint2D>(new List<RelativeJoint2D>());
        ins.GetComponentsInChildren<SliderJoint2D>(new List<SliderJoint2D>());
        ins.GetComponentsInChildren<TargetJoint2D>(new List<TargetJoint2D>());
        ins.GetComponentsInChildren<FixedJoint2D>(new List<FixedJoint2D>());
        ins.GetComponentsInChildren<WheelJoint2D>(new List<WheelJoint2D>());
        ins.GetComponentsInChildren<PhysicsUpdateBehaviour2D>(new List<PhysicsUpdateBehaviour2D>());
        ins.GetComponentsInChildren<ConstantForce2D>(new List<ConstantForce2D>());
        ins.GetComponentsInChildren<Effector2D>(new List<Effector2D>());
        ins.GetComponentsInChildren<BuoyancyEffector2D>(new List<BuoyancyEffector2D>());
        ins.GetComponentsInChildren<PointEffector2D>(new List<PointEffector2D>());
        ins.GetComponentsInChildren<SurfaceEffector2D>(new List<SurfaceEffector2D>());
        // WheelCollider and Cloth come after the 2D block; moving any line within the method
        // changes only the order of the traversals, never what a query returns.
        ins.GetComponentsInChildren<WheelCollider>(new List<WheelCollider>());
        ins.GetComponentsInChildren<Cloth>(new List<Cloth>());
        // The AI types carry their full UnityEngine.AI namespace because only the UnityEngine
        // namespace is imported at the top; the Networking, EventSystems and UI names below are
        // written the same way for the same reason.
        ins.GetComponentsInChildren<UnityEngine.AI.NavMeshAgent>(new List<UnityEngine.AI.NavMeshAgent>());
        ins.GetComponentsInChildren<UnityEngine.AI.NavMeshObstacle>(new List<UnityEngine.AI.NavMeshObstacle>());
        ins.GetComponentsInChildren<UnityEngine.AI.OffMeshLink>(new List<UnityEngine.AI.OffMeshLink>());
        // GetComponentsInChildren matches by assignability, not by exact type, so each audio
        // filter query finds components of that filter type or of any type derived from it, and an
        // empty list when none exists under ins.
        ins.GetComponentsInChildren<AudioListener>(new List<AudioListener>());
        ins.GetComponentsInChildren<AudioSource>(new List<AudioSource>());
        ins.GetComponentsInChildren<AudioReverbZone>(new List<AudioReverbZone>());
        ins.GetComponentsInChildren<AudioLowPassFilter>(new List<AudioLowPassFilter>());
        ins.GetComponentsInChildren<AudioHighPassFilter>(new List<AudioHighPassFilter>());
        ins.GetComponentsInChildren<AudioDistortionFilter>(new List<AudioDistortionFilter>());
        ins.GetComponentsInChildren<AudioEchoFilter>(new List<AudioEchoFilter>());
        ins.GetComponentsInChildren<AudioChorusFilter>(new List<AudioChorusFilter>());
        ins.GetComponentsInChildren<AudioReverbFilter>(new List<AudioReverbFilter>());
        // Animation and Animator are unrelated component types, so an object carrying both is
        // reported once by each query, and neither query includes the other's results.
        ins.GetComponentsInChildren<Animation>(new List<Animation>());
        ins.GetComponentsInChildren<Animator>(new List<Animator>());
        ins.GetComponentsInChildren<Terrain>(new List<Terrain>());
        ins.GetComponentsInChildren<Tree>(new List<Tree>());
        ins.GetComponentsInChildren<GUIText>(new List<GUIText>());
        ins.GetComponentsInChildren<TextMesh>(new List<TextMesh>());
        // Canvas, CanvasGroup and CanvasRenderer do not derive from one another, so each of these
        // three queries stands alone.
        ins.GetComponentsInChildren<Canvas>(new List<Canvas>());
        ins.GetComponentsInChildren<CanvasGroup>(new List<CanvasGroup>());
        ins.GetComponentsInChildren<CanvasRenderer>(new List<CanvasRenderer>());
        ins.GetComponentsInChildren<TerrainCollider>(new List<TerrainCollider>());
        ins.GetComponentsInChildren<UnityEngine.Networking.Match.NetworkMatch>(new List<UnityEngine.Networking.Match.NetworkMatch>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.EventSystem>(new List<UnityEngine.EventSystems.EventSystem>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.EventTrigger>(new List<UnityEngine.EventSystems.EventTrigger>());
        // UIBehaviour is the base of EventSystem, BaseInput, the input modules, the raycasters and
        // the UnityEngine.UI controls below, so this one query also matches all of those objects.
        // StandaloneInputModule derives from PointerInputModule, which derives from
        // BaseInputModule, so a single StandaloneInputModule is counted by all three module
        // queries.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.UIBehaviour>(new List<UnityEngine.EventSystems.UIBehaviour>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseInput>(new List<UnityEngine.EventSystems.BaseInput>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseInputModule>(new List<UnityEngine.EventSystems.BaseInputModule>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.PointerInputModule>(new List<UnityEngine.EventSystems.PointerInputModule>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.StandaloneInputModule>(new List<UnityEngine.EventSystems.StandaloneInputModule>());
        // Physics2DRaycaster derives from PhysicsRaycaster, which derives from BaseRaycaster, so a
        // Physics2DRaycaster is found by all three raycaster queries, and the GraphicRaycaster
        // queried below is found by the BaseRaycaster query too.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.BaseRaycaster>(new List<UnityEngine.EventSystems.BaseRaycaster>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.Physics2DRaycaster>(new List<UnityEngine.EventSystems.Physics2DRaycaster>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.PhysicsRaycaster>(new List<UnityEngine.EventSystems.PhysicsRaycaster>());
        // In UnityEngine.UI, Selectable is the base of Button, Dropdown, InputField, Scrollbar,
        // Slider and Toggle. Graphic is the base of MaskableGraphic, which in turn underlies
        // Image, RawImage and Text. Each control therefore appears in its own query and in one or
        // two base-class queries.
        ins.GetComponentsInChildren<UnityEngine.UI.Button>(new List<UnityEngine.UI.Button>());
        ins.GetComponentsInChildren<UnityEngine.UI.Dropdown>(new List<UnityEngine.UI.Dropdown>());
        ins.GetComponentsInChildren<UnityEngine.UI.Graphic>(new List<UnityEngine.UI.Graphic>());
        ins.GetComponentsInChildren<UnityEngine.UI.GraphicRaycaster>(new List<UnityEngine.UI.GraphicRaycaster>());
        ins.GetComponentsInChildren<UnityEngine.UI.Image>(new List<UnityEngine.UI.Image>());
        ins.GetComponentsInChildren<UnityEngine.UI.InputField>(new List<UnityEngine.UI.InputField>());
        ins.GetComponentsInChildren<UnityEngine.UI.Mask>(new List<UnityEngine.UI.Mask>());
        ins.GetComponentsInChildren<UnityEngine.UI.MaskableGraphic>(new List<UnityEngine.UI.MaskableGraphic>());
        ins.GetComponentsInChildren<UnityEngine.UI.RawImage>(new List<UnityEngine.UI.RawImage>());
        ins.GetComponentsInChildren<UnityEngine.UI.RectMask2D>(new List<UnityEngine.UI.RectMask2D>());
        ins.GetComponentsInChildren<UnityEngine.UI.Scrollbar>(new List<UnityEngine.UI.Scrollbar>());
        ins.GetComponentsInChildren<UnityEngine.UI.ScrollRect>(new List<UnityEngine.UI.ScrollRect>());
        ins.GetComponentsInChildren<UnityEngine.UI.Selectable>(new List<UnityEngine.UI.Selectable>());
        ins.GetComponentsInChildren<UnityEngine.UI.Slider>(new List<UnityEngine.UI.Slider>());
        ins.GetComponentsInChildren<UnityEngine.UI.Text>(new List<UnityEngine.UI.Text>());
        ins.GetComponentsInChildren<UnityEngine.UI.Toggle>(new List<UnityEngine.UI.Toggle>());
        ins.GetComponentsInChildren<UnityEngine.UI.ToggleGroup>(new List<UnityEngine.UI.ToggleGroup>());
        ins.GetComponentsInChildren<UnityEngine.UI.AspectRatioFitter>(new List<UnityEngine.UI.AspectRatioFitter>());
        ins.GetComponentsInChildren<UnityEngine.UI.CanvasScaler>(new List<UnityEngine.UI.CanvasScaler>());
        ins.GetComponentsInChildren<UnityEngine.UI.ContentSizeFitter>(new List<UnityEngine.UI.ContentSizeFitter>());
        // GridLayoutGroup, HorizontalLayoutGroup and VerticalLayoutGroup all derive from
        // LayoutGroup, and the horizontal and vertical groups also from
        // HorizontalOrVerticalLayoutGroup, so one VerticalLayoutGroup is counted by three queries.
        ins.GetComponentsInChildren<UnityEngine.UI.GridLayoutGroup>(new List<UnityEngine.UI.GridLayoutGroup>());
        ins.GetComponentsInChildren<UnityEngine.UI.HorizontalLayoutGroup>(new List<UnityEngine.UI.HorizontalLayoutGroup>());
        ins.GetComponentsInChildren<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(new List<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>());
        ins.GetComponentsInChildren<UnityEngine.UI.LayoutElement>(new List<UnityEngine.UI.LayoutElement>());
        ins.GetComponentsInChildren<UnityEngine.UI.LayoutGroup>(new List<UnityEngine.UI.LayoutGroup>());
        ins.GetComponentsInChildren<UnityEngine.UI.VerticalLayoutGroup>(new List<UnityEngine.UI.VerticalLayoutGroup>());
        // Shadow and PositionAsUV1 derive from BaseMeshEffect, and Outline derives from Shadow, so
        // a single Outline is matched by the BaseMeshEffect, Outline and Shadow lines.
        ins.GetComponentsInChildren<UnityEngine.UI.BaseMeshEffect>(new List<UnityEngine.UI.BaseMeshEffect>());
        ins.GetComponentsInChildren<UnityEngine.UI.Outline>(new List<UnityEngine.UI.Outline>());
        ins.GetComponentsInChildren<UnityEngine.UI.PositionAsUV1>(new List<UnityEngine.UI.PositionAsUV1>());
        ins.GetComponentsInChildren<UnityEngine.UI.Shadow>(new List<UnityEngine.UI.Shadow>());
        // From here most type arguments come from the project and its plug-ins. The generic lookup
        // puts no constraint on the type argument, so a line compiles as long as its name
        // resolves; CameraShaker resolves through the EZCameraShake import at the top.
        ins.GetComponentsInChildren<BuglyInit>(new List<BuglyInit>());
        ins.GetComponentsInChildren<CameraShaker>(new List<CameraShaker>());
        // Two types share the name CoroutineManager, one under I2 and one under I2.Loc. Neither
        // namespace is imported at the top, so each needs its prefix to be found, and the prefix
        // alone decides which of the two a line queries.
        ins.GetComponentsInChildren<I2.CoroutineManager>(new List<I2.CoroutineManager>());
        ins.GetComponentsInChildren<I2.Loc.CoroutineManager>(new List<I2.Loc.CoroutineManager>());
        ins.GetComponentsInChildren<I2.Loc.LanguageSource>(new List<I2.Loc.LanguageSource>());
        ins.GetComponentsInChildren<I2.Loc.Localize>(new List<I2.Loc.Localize>());
        ins.GetComponentsInChildren<I2.Loc.LocalizeDropdown>(new List<I2.Loc.LocalizeDropdown>());
        ins.GetComponentsInChildren<I2.Loc.AutoChangeCultureInfo>(new List<I2.Loc.AutoChangeCultureInfo>());
        ins.GetComponentsInChildren<I2.Loc.LocalizationParamsManager>(new List<I2.Loc.LocalizationParamsManager>());
        ins.GetComponentsInChildren<I2.Loc.RegisterGlobalParameters>(new List<I2.Loc.RegisterGlobalParameters>());
        ins.GetComponentsInChildren<I2.Loc.ResourceManager>(new List<I2.Loc.ResourceManager>());
        ins.GetComponentsInChildren<I2.Loc.SetLanguage>(new List<I2.Loc.SetLanguage>());
        ins.GetComponentsInChildren<AudioManager>(new List<AudioManager>());
        ins.GetComponentsInChildren<SoundTrigger>(new List<SoundTrigger>());
        ins.GetComponentsInChildren<WeaponController>(new List<WeaponController>());
        // The underscore-prefixed names in this run are used exactly as declared; each line is a
        // separate walk, so adding or removing one type here affects no other query.
        ins.GetComponentsInChildren<_BattleEffectSystem>(new List<_BattleEffectSystem>());
        ins.GetComponentsInChildren<_BattlePreload>(new List<_BattlePreload>());
        ins.GetComponentsInChildren<_BattleShipUi>(new List<_BattleShipUi>());
        ins.GetComponentsInChildren<BlurBg>(new List<BlurBg>());
        ins.GetComponentsInChildren<BlurEffect>(new List<BlurEffect>());
        ins.GetComponentsInChildren<ObjectGroup>(new List<ObjectGroup>());
        ins.GetComponentsInChildren<_AssetsManager>(new List<_AssetsManager>());
        ins.GetComponentsInChildren<__Game__>(new List<__Game__>());
        ins.GetComponentsInChildren<_ChangePlayerImg>(new List<_ChangePlayerImg>());
        ins.GetComponentsInChildren<_Login>(new List<_Login>());
        ins.GetComponentsInChildren<_LoginBg>(new List<_LoginBg>());
        ins.GetComponentsInChildren<_LoginLogo>(new List<_LoginLogo>());
        ins.GetComponentsInChildren<_Notice>(new List<_Notice>());
        ins.GetComponentsInChildren<_OpDirector>(new List<_OpDirector>());
        ins.GetComponentsInChildren<_ServerListItem>(new List<_ServerListItem>());
        ins.GetComponentsInChildren<_ServerNotice>(new List<_ServerNotice>());
        ins.GetComponentsInChildren<_StartAnimation>(new List<_StartAnimation>());
        ins.GetComponentsInChildren<_SwitchServerList>(new List<_SwitchServerList>());
        ins.GetComponentsInChildren<AlwaysLookAtNextPosition>(new List<AlwaysLookAtNextPosition>());
        ins.GetComponentsInChildren<CameraShakerController>(new List<CameraShakerController>());
        ins.GetComponentsInChildren<Delay>(new List<Delay>());
        ins.GetComponentsInChildren<DelayDestroy>(new List<DelayDestroy>());
        ins.GetComponentsInChildren<EffectOrderUtil>(new List<EffectOrderUtil>());
        ins.GetComponentsInChildren<EffectTextGradient>(new List<EffectTextGradient>());
        ins.GetComponentsInChildren<ModelAlpha>(new List<ModelAlpha>());
        ins.GetComponentsInChildren<MovingTracker>(new List<MovingTracker>());
        ins.GetComponentsInChildren<Orbit2D>(new List<Orbit2D>());
        ins.GetComponentsInChildren<PrefabLightmapData>(new List<PrefabLightmapData>());
        ins.GetComponentsInChildren<ShipDie>(new List<ShipDie>());
        ins.GetComponentsInChildren<StarFlickering_world>(new List<StarFlickering_world>());
        ins.GetComponentsInChildren<TouchRotateModel>(new List<TouchRotateModel>());
        ins.GetComponentsInChildren<UIDepth>(new List<UIDepth>());
        ins.GetComponentsInChildren<_AnimationRandomDelay>(new List<_AnimationRandomDelay>());
        ins.GetComponentsInChildren<_AnimatorContinueOnEnable>(new List<_AnimatorContinueOnEnable>());
        ins.GetComponentsInChildren<_BillBoard>(new List<_BillBoard>());
        ins.GetComponentsInChildren<_BillBoard_UpdatePerFrame>(new List<_BillBoard_UpdatePerFrame>());
        ins.GetComponentsInChildren<_CameraMove>(new List<_CameraMove>());
        ins.GetComponentsInChildren<_CameraMove_Galaxy>(new List<_CameraMove_Galaxy>());
        ins.GetComponentsInChildren<_ItemVisibleSetting>(new List<_ItemVisibleSetting>());
        ins.GetComponentsInChildren<_WorldTouchPanel>(new List<_WorldTouchPanel>());
        ins.GetComponentsInChildren<TimeManager>(new List<TimeManager>());
        ins.GetComponentsInChildren<TouchDrag>(new List<TouchDrag>());
        ins.GetComponentsInChildren<UpdateManager>(new List<UpdateManager>());
        ins.GetComponentsInChildren<_CityTouchMove>(new List<_CityTouchMove>());
        ins.GetComponentsInChildren<_Downloader>(new List<_Downloader>());
        ins.GetComponentsInChildren<_ModelClickable>(new List<_ModelClickable>());
        ins.GetComponentsInChildren<_SubTitle>(new List<_SubTitle>());
        ins.GetComponentsInChildren<CameraToSpaceScroll>(new List<CameraToSpaceScroll>());
        ins.GetComponentsInChildren<_LightPotRunner>(new List<_LightPotRunner>());
        ins.GetComponentsInChildren<_PirateAnim>(new List<_PirateAnim>());
        ins.GetComponentsInChildren<_TextCountNum>(new List<_TextCountNum>());
        ins.GetComponentsInChildren<_TextCountNumber>(new List<_TextCountNumber>());
        ins.GetComponentsInChildren<_TextCountTime>(new List<_TextCountTime>());
        ins.GetComponentsInChildren<SetGridVisible>(new List<SetGridVisible>());
        ins.GetComponentsInChildren<ImageShine>(new List<ImageShine>());
        ins.GetComponentsInChildren<_SBG_broadcast>(new List<_SBG_broadcast>());
        ins.GetComponentsInChildren<_SBG_fleetShip>(new List<_SBG_fleetShip>());
        ins.GetComponentsInChildren<_SBG_joinPanel>(new List<_SBG_joinPanel>());
        ins.GetComponentsInChildren<_SBG_planetPanel>(new List<_SBG_planetPanel>());
        ins.GetComponentsInChildren<_SpaceBattleGuide>(new List<_SpaceBattleGuide>());
        ins.GetComponentsInChildren<_AreaBoard>(new List<_AreaBoard>());
        ins.GetComponentsInChildren<_BaseWarpEffectControl>(new List<_BaseWarpEffectControl>());
        ins.GetComponentsInChildren<_FleetLine>(new List<_FleetLine>());
        ins.GetComponentsInChildren<_GalaxyRotate>(new List<_GalaxyRotate>());
        ins.GetComponentsInChildren<_Galaxy_NameTag>(new List<_Galaxy_NameTag>());
        ins.GetComponentsInChildren<_SpaceScroll>(new List<_SpaceScroll>());
        ins.GetComponentsInChildren<_WorldMeteor>(new List<_WorldMeteor>());
        // HelloWorld through ValueTypeBindingDemo are queried the same way as the game types;
        // nothing in the method treats them differently.
        ins.GetComponentsInChildren<HelloWorld>(new List<HelloWorld>());
        ins.GetComponentsInChildren<Invocation>(new List<Invocation>());
        ins.GetComponentsInChildren<DelegateDemo>(new List<DelegateDemo>());
        ins.GetComponentsInChildren<Inheritance>(new List<Inheritance>());
        ins.GetComponentsInChildren<CLRRedirectionDemo>(new List<CLRRedirectionDemo>());
        ins.GetComponentsInChildren<CoroutineDemo>(new List<CoroutineDemo>());
        // MonoBehaviourAdapter.Adaptor is a nested type, so it must be named through its enclosing
        // type to resolve.
        ins.GetComponentsInChildren<MonoBehaviourAdapter.Adaptor>(new List<MonoBehaviourAdapter.Adaptor>());
        ins.GetComponentsInChildren<MonoBehaviourDemo>(new List<MonoBehaviourDemo>());
        ins.GetComponentsInChildren<ReflectionDemo>(new List<ReflectionDemo>());
        ins.GetComponentsInChildren<LitJsonDemo>(new List<LitJsonDemo>());
        ins.GetComponentsInChildren<ValueTypeBindingDemo>(new List<ValueTypeBindingDemo>());
        ins.GetComponentsInChildren<CameraManager>(new List<CameraManager>());
        ins.GetComponentsInChildren<_Scheduler>(new List<_Scheduler>());
        ins.GetComponentsInChildren<FeatureSwitch>(new List<FeatureSwitch>());
        ins.GetComponentsInChildren<_LoadingProfiler>(new List<_LoadingProfiler>());
        ins.GetComponentsInChildren<QuickLocalize>(new List<QuickLocalize>());
        ins.GetComponentsInChildren<_JDHttp>(new List<_JDHttp>());
        ins.GetComponentsInChildren<_JDSocketManager>(new List<_JDSocketManager>());
        ins.GetComponentsInChildren<_NetworkLoading>(new List<_NetworkLoading>());
        ins.GetComponentsInChildren<_TouchBlockLayer>(new List<_TouchBlockLayer>());
        ins.GetComponentsInChildren<LocalAccount>(new List<LocalAccount>());
        ins.GetComponentsInChildren<SDKInterface>(new List<SDKInterface>());
        ins.GetComponentsInChildren<CameraAdapt>(new List<CameraAdapt>());
        ins.GetComponentsInChildren<ContinuousSlider>(new List<ContinuousSlider>());
        // EmptyButton is named by its full UnityEngine.UI path, like the UI controls queried
        // earlier, so it resolves only if it is declared in that namespace.
        ins.GetComponentsInChildren<UnityEngine.UI.EmptyButton>(new List<UnityEngine.UI.EmptyButton>());
        ins.GetComponentsInChildren<InputFieldLimit>(new List<InputFieldLimit>());
        ins.GetComponentsInChildren<JDCanvasScaler>(new List<JDCanvasScaler>());
        ins.GetComponentsInChildren<Text4Coord>(new List<Text4Coord>());
        ins.GetComponentsInChildren<TextUnderLine>(new List<TextUnderLine>());
        ins.GetComponentsInChildren<UIPolygon>(new List<UIPolygon>());
        ins.GetComponentsInChildren<CameraRotateRound>(new List<CameraRotateRound>());
        ins.GetComponentsInChildren<_AlertError>(new List<_AlertError>());
        ins.GetComponentsInChildren<_AlertLoading>(new List<_AlertLoading>());
        ins.GetComponentsInChildren<_AlertOk>(new List<_AlertOk>());
        ins.GetComponentsInChildren<_AlertYesNo>(new List<_AlertYesNo>());
        ins.GetComponentsInChildren<_AlertYesNoWithPrompt>(new List<_AlertYesNoWithPrompt>());
        ins.GetComponentsInChildren<_FpsCounter>(new List<_FpsCounter>());
        ins.GetComponentsInChildren<_Hint>(new List<_Hint>());
        ins.GetComponentsInChildren<_HintOld>(new List<_HintOld>());
        ins.GetComponentsInChildren<_ListItem>(new List<_ListItem>());
        ins.GetComponentsInChildren<_ListView>(new List<_ListView>());
        ins.GetComponentsInChildren<TestTemplate>(new List<TestTemplate>());
        // From here on, most type arguments are interfaces; the generic lookup accepts them and
        // returns each component under ins that implements the interface. Transform implements
        // IEnumerable to enumerate its children, so this list holds at least every object the
        // Transform query returns.
        ins.GetComponentsInChildren<System.Collections.IEnumerable>(new List<System.Collections.IEnumerable>());
        ins.GetComponentsInChildren<UnityEngine.ICanvasRaycastFilter>(new List<UnityEngine.ICanvasRaycastFilter>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerEnterHandler>(new List<UnityEngine.EventSystems.IPointerEnterHandler>());
        // IEventSystemHandler is the base of the pointer, drag, drop, scroll, select, move, submit
        // and cancel handler interfaces around it. A component that implements, for example,
        // IPointerClickHandler and IDragHandler is reported once here and once in each of those
        // two queries.
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IEventSystemHandler>(new List<UnityEngine.EventSystems.IEventSystemHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerExitHandler>(new List<UnityEngine.EventSystems.IPointerExitHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerDownHandler>(new List<UnityEngine.EventSystems.IPointerDownHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerUpHandler>(new List<UnityEngine.EventSystems.IPointerUpHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IPointerClickHandler>(new List<UnityEngine.EventSystems.IPointerClickHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IInitializePotentialDragHandler>(new List<UnityEngine.EventSystems.IInitializePotentialDragHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IBeginDragHandler>(new List<UnityEngine.EventSystems.IBeginDragHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDragHandler>(new List<UnityEngine.EventSystems.IDragHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IEndDragHandler>(new List<UnityEngine.EventSystems.IEndDragHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDropHandler>(new List<UnityEngine.EventSystems.IDropHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IScrollHandler>(new List<UnityEngine.EventSystems.IScrollHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IUpdateSelectedHandler>(new List<UnityEngine.EventSystems.IUpdateSelectedHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ISelectHandler>(new List<UnityEngine.EventSystems.ISelectHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IDeselectHandler>(new List<UnityEngine.EventSystems.IDeselectHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.IMoveHandler>(new List<UnityEngine.EventSystems.IMoveHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ISubmitHandler>(new List<UnityEngine.EventSystems.ISubmitHandler>());
        ins.GetComponentsInChildren<UnityEngine.EventSystems.ICancelHandler>(new List<UnityEngine.EventSystems.ICancelHandler>());
        // ILayoutGroup and ILayoutSelfController both extend ILayoutController, so a component
        // that implements either of them is also matched by the ILayoutController query.
        ins.GetComponentsInChildren<UnityEngine.UI.ICanvasElement>(new List<UnityEngine.UI.ICanvasElement>());
        ins.GetComponentsInChildren<UnityEngine.ISerializationCallbackReceiver>(new List<UnityEngine.ISerializationCallbackReceiver>());
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutElement>(new List<UnityEngine.UI.ILayoutElement>());
        ins.GetComponentsInChildren<UnityEngine.UI.IClippable>(new List<UnityEngine.UI.IClippable>());
        ins.GetComponentsInChildren<UnityEngine.UI.IMaskable>(new List<UnityEngine.UI.IMaskable>());
        ins.GetComponentsInChildren<UnityEngine.UI.IMaterialModifier>(new List<UnityEngine.UI.IMaterialModifier>());
        ins.GetComponentsInChildren<UnityEngine.UI.IClipper>(new List<UnityEngine.UI.IClipper>());
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutGroup>(new List<UnityEngine.UI.ILayoutGroup>());
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutController>(new List<UnityEngine.UI.ILayoutController>());
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutSelfController>(new List<UnityEngine.UI.ILayoutSelfController>());
        ins.GetComponentsInChildren<UnityEngine.UI.ILayoutIgnorer>(new List<UnityEngine.UI.ILayoutIgnorer>());
        ins.GetComponentsInChildren<UnityEngine.UI.IMeshModifier>(new List<UnityEngine.UI.IMeshModifier>());
        ins.GetComponentsInChildren<I2.Loc.ILocalizationParamsManager>(new List<I2.Loc.ILocalizationParamsManager>());
        // IComparable resolves to System.IComparable through the System import. Like every query
        // here, it yields an empty list when no component under ins implements the type, and that
        // case is not treated as an error.
        ins.GetComponentsInChildren<IComparable>(new List<IComparable>());
        // _PlanetEffect is queried after the interfaces; its place in the sequence changes
        // nothing, because no query reads another's list.
        ins.GetComponentsInChildren<_PlanetEffect>(new List<_PlanetEffect>());
        // The last query looks for components assignable to ILRuntime's CrossBindingAdaptorType,
        // named with its namespace exactly as the library spells it; once it returns, the method
        // ends with no result.
        ins.GetComponentsInChildren<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>(new List<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>());
    }
}
