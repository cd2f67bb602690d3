/*
 * Walks the parent chain of one GameObject once per listed type, asking GetComponentsInParent<T>
 * for that type with includeInactive false and a fresh List<T> as the result buffer. Nothing flows
 * out: the method returns void, every buffer becomes unreachable after its own statement, and no
 * field of the class is read or written. The using directives only matter for lines that name a
 * type without its namespace, since most engine types here are written fully qualified. Statements
 * run top to bottom, each finishing its walk before the next begins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking.Match;
using ILRuntime.Runtime.Generated;
using I2.Loc;
using EZCameraShake;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Text.RegularExpressions;

/// <summary>
/// Holds one call per component or interface type, so that each generic
/// GetComponentsInParent&lt;T&gt; instantiation is referenced from compiled code. The script
/// runtime can then keep and bind those instantiations for hot-updated code that looks up that type
/// among an object's parents. To cover a new type, add one more line in the same form. Removing a
/// line takes away the only reference to that instantiation in this class.
/// </summary>
internal partial class CLR_StaticRef
{
	/// <summary>
	/// The signature follows the GameObject.GetComponentsInParent(bool, List&lt;Component&gt;)
	/// overload it stands for. The body never reads arg_0 or arg_1. Every call inside passes its
	/// own literal flag and a new list of the exact element type. That list type is what fixes the
	/// generic argument. If ins is null, the first call throws before any other line runs.
	/// </summary>
	public static  void Method_GameObject_GetComponentsInParent(UnityEngine.GameObject ins , bool arg_0 , System.Collections.Generic.List<UnityEngine.Component>  arg_1)
	{
		// Each line is independent of the others, so their order carries no meaning. The false
		// flag leaves out inactive parents. The found components go into a list that is dropped at
		// once. If this method runs, each line walks the parent chain and allocates one list, so a
		// run costs one walk and one allocation per line.
		ins.GetComponentsInParent<UnityEngine.Behaviour>(false,new  System.Collections.Generic.List<UnityEngine.Behaviour>());
		// Every statement uses the overload that fills a caller's List<T>, not the one that
		// returns T[]. The two are separate generic methods, so these lines reference only the
		// list form; a call to GetComponentsInParent<T>(bool) that returns an array is a different
		// instantiation and is not named anywhere in this method.
		ins.GetComponentsInParent<UnityEngine.BillboardRenderer>(false,new  System.Collections.Generic.List<UnityEngine.BillboardRenderer>());
		// Worked example for one line: if ins is C, a child of B, which is a child of A, all three
		// active, and a Camera sits on C and on A, this call puts two cameras into the list and
		// nothing from B.
		ins.GetComponentsInParent<UnityEngine.Camera>(false,new  System.Collections.Generic.List<UnityEngine.Camera>());
		// The flag value plays no part in which method is referenced. Passing true here would name
		// the same GetComponentsInParent<FlareLayer> instantiation; only the type argument decides
		// which instantiation a line stands for.
		ins.GetComponentsInParent<UnityEngine.FlareLayer>(false,new  System.Collections.Generic.List<UnityEngine.FlareLayer>());
		ins.GetComponentsInParent<UnityEngine.OcclusionArea>(false,new  System.Collections.Generic.List<UnityEngine.OcclusionArea>());
		ins.GetComponentsInParent<UnityEngine.OcclusionPortal>(false,new  System.Collections.Generic.List<UnityEngine.OcclusionPortal>());
		// The search starts at ins itself, not at its parent, so a MeshFilter on ins is part of
		// the result together with any on its ancestors. Called on a root object, which has no
		// parent, the lookup examines that one object only.
		ins.GetComponentsInParent<UnityEngine.MeshFilter>(false,new  System.Collections.Generic.List<UnityEngine.MeshFilter>());
		ins.GetComponentsInParent<UnityEngine.SkinnedMeshRenderer>(false,new  System.Collections.Generic.List<UnityEngine.SkinnedMeshRenderer>());
		// Each new List<T> must have exactly the element type T. List<T> is invariant in C#, so
		// passing a List<Component> or List<Behaviour> to GetComponentsInParent<LensFlare> would
		// not compile; a copied line needs both type names changed together.
		ins.GetComponentsInParent<UnityEngine.LensFlare>(false,new  System.Collections.Generic.List<UnityEngine.LensFlare>());
		// Base types such as Renderer, Collider, Joint and Behaviour are listed apart from their
		// subclasses. A hot-updated lookup is bound by the exact type argument it uses. A lookup
		// for a subclass is not served by the line for its base, and a lookup for a base is not
		// served by the lines for its subclasses.
		ins.GetComponentsInParent<UnityEngine.Renderer>(false,new  System.Collections.Generic.List<UnityEngine.Renderer>());
		// Projector and Skybox are not renderers but sit among the Renderer family; grouping has
		// no run-time effect. A MeshRenderer on a parent shows up in the results of both the
		// Renderer line and the MeshRenderer line, since a result matches its type or any subtype,
		// while the two calls stay separate instantiations.
		ins.GetComponentsInParent<UnityEngine.Projector>(false,new  System.Collections.Generic.List<UnityEngine.Projector>());
		ins.GetComponentsInParent<UnityEngine.Skybox>(false,new  System.Collections.Generic.List<UnityEngine.Skybox>());
		ins.GetComponentsInParent<UnityEngine.TrailRenderer>(false,new  System.Collections.Generic.List<UnityEngine.TrailRenderer>());
		ins.GetComponentsInParent<UnityEngine.LineRenderer>(false,new  System.Collections.Generic.List<UnityEngine.LineRenderer>());
		ins.GetComponentsInParent<UnityEngine.MeshRenderer>(false,new  System.Collections.Generic.List<UnityEngine.MeshRenderer>());
		// GUIElement is the base of GUITexture and of GUIText, and GUILayer is an unrelated
		// Behaviour. GUIText appears further down beside TextMesh rather than here, which changes
		// nothing, because each statement stands alone.
		ins.GetComponentsInParent<UnityEngine.GUIElement>(false,new  System.Collections.Generic.List<UnityEngine.GUIElement>());
		ins.GetComponentsInParent<UnityEngine.GUITexture>(false,new  System.Collections.Generic.List<UnityEngine.GUITexture>());
		ins.GetComponentsInParent<UnityEngine.GUILayer>(false,new  System.Collections.Generic.List<UnityEngine.GUILayer>());
		// Light, LightProbeGroup and LightProbeProxyVolume are unrelated by inheritance, so a
		// parent with a Light and a LightProbeGroup yields one entry in each of those two lists
		// and never one in both.
		ins.GetComponentsInParent<UnityEngine.Light>(false,new  System.Collections.Generic.List<UnityEngine.Light>());
		ins.GetComponentsInParent<UnityEngine.LightProbeGroup>(false,new  System.Collections.Generic.List<UnityEngine.LightProbeGroup>());
		ins.GetComponentsInParent<UnityEngine.LightProbeProxyVolume>(false,new  System.Collections.Generic.List<UnityEngine.LightProbeProxyVolume>());
		ins.GetComponentsInParent<UnityEngine.LODGroup>(false,new  System.Collections.Generic.List<UnityEngine.LODGroup>());
		// Any parent component whose class derives from MonoBehaviour lands in this list, so on a
		// typical object it gathers every script on the chain. Despite that breadth it names only
		// the MonoBehaviour instantiation; a lookup for one particular script type still needs
		// that type's own line further down.
		ins.GetComponentsInParent<UnityEngine.MonoBehaviour>(false,new  System.Collections.Generic.List<UnityEngine.MonoBehaviour>());
		ins.GetComponentsInParent<UnityEngine.NetworkView>(false,new  System.Collections.Generic.List<UnityEngine.NetworkView>());
		// RectTransform derives from Transform and only matches objects laid out as UI. A plain 3D
		// object on the same chain adds nothing to this list but still adds one entry to the
		// Transform list below.
		ins.GetComponentsInParent<UnityEngine.RectTransform>(false,new  System.Collections.Generic.List<UnityEngine.RectTransform>());
		ins.GetComponentsInParent<UnityEngine.ReflectionProbe>(false,new  System.Collections.Generic.List<UnityEngine.ReflectionProbe>());
		ins.GetComponentsInParent<UnityEngine.SpriteRenderer>(false,new  System.Collections.Generic.List<UnityEngine.SpriteRenderer>());
		// Every GameObject carries exactly one Transform, which on UI objects is a RectTransform.
		// For C under B under A, all active, this call therefore returns three entries, one per
		// object on the chain.
		ins.GetComponentsInParent<UnityEngine.Transform>(false,new  System.Collections.Generic.List<UnityEngine.Transform>());
		ins.GetComponentsInParent<UnityEngine.WindZone>(false,new  System.Collections.Generic.List<UnityEngine.WindZone>());
		// ParticleSystem and ParticleSystemRenderer are separate components.
		// ParticleSystemRenderer derives from Renderer, so a parent's particle renderer is also
		// returned by the Renderer line, while the ParticleSystem itself is not.
		ins.GetComponentsInParent<UnityEngine.ParticleSystem>(false,new  System.Collections.Generic.List<UnityEngine.ParticleSystem>());
		ins.GetComponentsInParent<UnityEngine.ParticleSystemRenderer>(false,new  System.Collections.Generic.List<UnityEngine.ParticleSystemRenderer>());
		// Rigidbody and ConstantForce are standalone, while the Joint line is followed by its
		// subclasses. A HingeJoint on a parent is therefore returned by both the Joint lookup and
		// the HingeJoint lookup.
		ins.GetComponentsInParent<UnityEngine.Rigidbody>(false,new  System.Collections.Generic.List<UnityEngine.Rigidbody>());
		ins.GetComponentsInParent<UnityEngine.Joint>(false,new  System.Collections.Generic.List<UnityEngine.Joint>());
		ins.GetComponentsInParent<UnityEngine.HingeJoint>(false,new  System.Collections.Generic.List<UnityEngine.HingeJoint>());
		ins.GetComponentsInParent<UnityEngine.SpringJoint>(false,new  System.Collections.Generic.List<UnityEngine.SpringJoint>());
		ins.GetComponentsInParent<UnityEngine.FixedJoint>(false,new  System.Collections.Generic.List<UnityEngine.FixedJoint>());
		ins.GetComponentsInParent<UnityEngine.CharacterJoint>(false,new  System.Collections.Generic.List<UnityEngine.CharacterJoint>());
		ins.GetComponentsInParent<UnityEngine.ConfigurableJoint>(false,new  System.Collections.Generic.List<UnityEngine.ConfigurableJoint>());
		ins.GetComponentsInParent<UnityEngine.ConstantForce>(false,new  System.Collections.Generic.List<UnityEngine.ConstantForce>());
		// Collider is the base of the shape colliders, MeshCollider, CharacterController,
		// WheelCollider and TerrainCollider listed around here. A parent CharacterController
		// therefore appears in both the Collider list and its own.
		ins.GetComponentsInParent<UnityEngine.Collider>(false,new  System.Collections.Generic.List<UnityEngine.Collider>());
		ins.GetComponentsInParent<UnityEngine.BoxCollider>(false,new  System.Collections.Generic.List<UnityEngine.BoxCollider>());
		ins.GetComponentsInParent<UnityEngine.SphereCollider>(false,new  System.Collections.Generic.List<UnityEngine.SphereCollider>());
		ins.GetComponentsInParent<UnityEngine.MeshCollider>(false,new  System.Collections.Generic.List<UnityEngine.MeshCollider>());
		ins.GetComponentsInParent<UnityEngine.CapsuleCollider>(false,new  System.Collections.Generic.List<UnityEngine.CapsuleCollider>());
		ins.GetComponentsInParent<UnityEngine.CharacterController>(false,new  System.Collections.Generic.List<UnityEngine.CharacterController>());
		// The 2D physics types form a hierarchy apart from the 3D ones: BoxCollider2D and
		// CircleCollider2D derive from Collider2D, not from Collider. The Collider line above
		// never returns a 2D collider, and the reverse holds for Collider2D.
		ins.GetComponentsInParent<UnityEngine.CircleCollider2D>(false,new  System.Collections.Generic.List<UnityEngine.CircleCollider2D>());
		ins.GetComponentsInParent<UnityEngine.BoxCollider2D>(false,new  System.Collections.Generic.List<UnityEngine.BoxCollider2D>());
		// Joint2D is the base of every 2D joint, and AnchoredJoint2D sits between it and most of
		// them. A HingeJoint2D on a parent is thus returned by three lines here, Joint2D,
		// AnchoredJoint2D and HingeJoint2D, while RelativeJoint2D and TargetJoint2D derive from
		// Joint2D directly and are returned by two.
		ins.GetComponentsInParent<UnityEngine.Joint2D>(false,new  System.Collections.Generic.List<UnityEngine.Joint2D>());
		// AreaEffector2D and PlatformEffector2D, like BuoyancyEffector2D, PointEffector2D and
		// SurfaceEffector2D below, derive from Effector2D, so a parent effector of any of these
		// kinds also appears in the Effector2D list.
		ins.GetComponentsInParent<UnityEngine.AreaEffector2D>(false,new  System.Collections.Generic.List<UnityEngine.AreaEffector2D>());
		ins.GetComponentsInParent<UnityEngine.PlatformEffector2D>(false,new  System.Collections.Generic.List<UnityEngine.PlatformEffector2D>());
		ins.GetComponentsInParent<UnityEngine.Rigidbody2D>(false,new  System.Collections.Generic.List<UnityEngine.Rigidbody2D>());
		ins.GetComponentsInParent<UnityEngine.Collider2D>(false,new  System.Collections.Generic.List<UnityEngine.Collider2D>());
		ins.GetComponentsInParent<UnityEngine.EdgeCollider2D>(false,new  System.Collections.Generic.List<UnityEngine.EdgeCollider2D>());
		ins.GetComponentsInParent<UnityEngine.CapsuleCollider2D>(false,new  System.Collections.Generic.List<UnityEngine.CapsuleCollider2D>());
		ins.GetComponentsInParent<UnityEngine.PolygonCollider2D>(false,new  System.Collections.Generic.List<UnityEngine.PolygonCollider2D>());
		ins.GetComponentsInParent<UnityEngine.AnchoredJoint2D>(false,new  System.Collections.Generic.List<UnityEngine.AnchoredJoint2D>());
		ins.GetComponentsInParent<UnityEngine.SpringJoint2D>(false,new  System.Collections.Generic.List<UnityEngine.SpringJoint2D>());
		ins.GetComponentsInParent<UnityEngine.DistanceJoint2D>(false,new  System.Collections.Generic.List<UnityEngine.DistanceJoint2D>());
		ins.GetComponentsInParent<UnityEngine.FrictionJoint2D>(false,new  System.Collections.Generic.List<UnityEngine.FrictionJoint2D>());
		ins.GetComponentsInParent<UnityEngine.HingeJoint2D>(false,new  System.Collections.Generic.List<UnityEngine.HingeJoint2D>());
		ins.GetComponentsInParent<UnityEngine.RelativeJoint2D>(false,new  System.Collections.Generic.List<UnityEngine.RelativeJoint2D>());
		ins.GetComponentsInParent<UnityEngine.SliderJoint2D>(false,new  System.Collections.Generic.List<UnityEngine.SliderJoint2D>());
		ins.GetComponentsInParent<UnityEngine.TargetJoint2D>(false,new  System.Collections.Generic.List<UnityEngine.TargetJoint2D>());
		ins.GetComponentsInParent<UnityEngine.FixedJoint2D>(false,new  System.Collections.Generic.List<UnityEngine.FixedJoint2D>());
		ins.GetComponentsInParent<UnityEngine.WheelJoint2D>(false,new  System.Collections.Generic.List<UnityEngine.WheelJoint2D>());
		// PhysicsUpdateBehaviour2D is the base of ConstantForce2D on the next line; as elsewhere,
		// the base and the subclass each get their own statement and their own instantiation.
		ins.GetComponentsInParent<UnityEngine.PhysicsUpdateBehaviour2D>(false,new  System.Collections.Generic.List<UnityEngine.PhysicsUpdateBehaviour2D>());
		ins.GetComponentsInParent<UnityEngine.ConstantForce2D>(false,new  System.Collections.Generic.List<UnityEngine.ConstantForce2D>());
		ins.GetComponentsInParent<UnityEngine.Effector2D>(false,new  System.Collections.Generic.List<UnityEngine.Effector2D>());
		ins.GetComponentsInParent<UnityEngine.BuoyancyEffector2D>(false,new  System.Collections.Generic.List<UnityEngine.BuoyancyEffector2D>());
		ins.GetComponentsInParent<UnityEngine.PointEffector2D>(false,new  System.Collections.Generic.List<UnityEngine.PointEffector2D>());
		ins.GetComponentsInParent<UnityEngine.SurfaceEffector2D>(false,new  System.Collections.Generic.List<UnityEngine.SurfaceEffector2D>());
		ins.GetComponentsInParent<UnityEngine.WheelCollider>(false,new  System.Collections.Generic.List<UnityEngine.WheelCollider>());
		ins.GetComponentsInParent<UnityEngine.Cloth>(false,new  System.Collections.Generic.List<UnityEngine.Cloth>());
		// The navigation types live in UnityEngine.AI, which has no using directive at the top, so
		// they are reachable only by their full names; dropping the prefix would stop the file
		// compiling.
		ins.GetComponentsInParent<UnityEngine.AI.NavMeshAgent>(false,new  System.Collections.Generic.List<UnityEngine.AI.NavMeshAgent>());
		ins.GetComponentsInParent<UnityEngine.AI.NavMeshObstacle>(false,new  System.Collections.Generic.List<UnityEngine.AI.NavMeshObstacle>());
		ins.GetComponentsInParent<UnityEngine.AI.OffMeshLink>(false,new  System.Collections.Generic.List<UnityEngine.AI.OffMeshLink>());
		ins.GetComponentsInParent<UnityEngine.AudioListener>(false,new  System.Collections.Generic.List<UnityEngine.AudioListener>());
		// AudioListener and AudioSource are standalone, and each filter from AudioLowPassFilter to
		// AudioReverbFilter is its own class, so a filter found on a parent shows up only in its
		// own line's list.
		ins.GetComponentsInParent<UnityEngine.AudioSource>(false,new  System.Collections.Generic.List<UnityEngine.AudioSource>());
		ins.GetComponentsInParent<UnityEngine.AudioReverbZone>(false,new  System.Collections.Generic.List<UnityEngine.AudioReverbZone>());
		ins.GetComponentsInParent<UnityEngine.AudioLowPassFilter>(false,new  System.Collections.Generic.List<UnityEngine.AudioLowPassFilter>());
		ins.GetComponentsInParent<UnityEngine.AudioHighPassFilter>(false,new  System.Collections.Generic.List<UnityEngine.AudioHighPassFilter>());
		ins.GetComponentsInParent<UnityEngine.AudioDistortionFilter>(false,new  System.Collections.Generic.List<UnityEngine.AudioDistortionFilter>());
		ins.GetComponentsInParent<UnityEngine.AudioEchoFilter>(false,new  System.Collections.Generic.List<UnityEngine.AudioEchoFilter>());
		ins.GetComponentsInParent<UnityEngine.AudioChorusFilter>(false,new  System.Collections.Generic.List<UnityEngine.AudioChorusFilter>());
		ins.GetComponentsInParent<UnityEngine.AudioReverbFilter>(false,new  System.Collections.Generic.List<UnityEngine.AudioReverbFilter>());
		// Animation and Animator are unrelated components: an Animator on a parent is never
		// returned by the Animation lookup, and the reverse holds as well.
		ins.GetComponentsInParent<UnityEngine.Animation>(false,new  System.Collections.Generic.List<UnityEngine.Animation>());
		ins.GetComponentsInParent<UnityEngine.Animator>(false,new  System.Collections.Generic.List<UnityEngine.Animator>());
		ins.GetComponentsInParent<UnityEngine.Terrain>(false,new  System.Collections.Generic.List<UnityEngine.Terrain>());
		ins.GetComponentsInParent<UnityEngine.Tree>(false,new  System.Collections.Generic.List<UnityEngine.Tree>());
		ins.GetComponentsInParent<UnityEngine.GUIText>(false,new  System.Collections.Generic.List<UnityEngine.GUIText>());
		ins.GetComponentsInParent<UnityEngine.TextMesh>(false,new  System.Collections.Generic.List<UnityEngine.TextMesh>());
		// From a deep UI element this lookup can return several entries, one per Canvas on the
		// chain, root Canvas included. CanvasGroup and CanvasRenderer are separate components,
		// each filling only its own list.
		ins.GetComponentsInParent<UnityEngine.Canvas>(false,new  System.Collections.Generic.List<UnityEngine.Canvas>());
		ins.GetComponentsInParent<UnityEngine.CanvasGroup>(false,new  System.Collections.Generic.List<UnityEngine.CanvasGroup>());
		ins.GetComponentsInParent<UnityEngine.CanvasRenderer>(false,new  System.Collections.Generic.List<UnityEngine.CanvasRenderer>());
		ins.GetComponentsInParent<UnityEngine.TerrainCollider>(false,new  System.Collections.Generic.List<UnityEngine.TerrainCollider>());
		// UnityEngine.Networking.Match is imported at the top, yet this line, like the
		// EventSystems and UI lines after it, spells out the full namespace, so it compiles the
		// same with or without those using directives.
		ins.GetComponentsInParent<UnityEngine.Networking.Match.NetworkMatch>(false,new  System.Collections.Generic.List<UnityEngine.Networking.Match.NetworkMatch>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.EventSystem>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.EventSystem>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.EventTrigger>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.EventTrigger>());
		// UIBehaviour is the base of most types in this section, among them EventSystem,
		// BaseInput, the input modules, the raycasters, Graphic, Selectable and the layout groups,
		// so its list can hold many entries per UI object.
		ins.GetComponentsInParent<UnityEngine.EventSystems.UIBehaviour>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.UIBehaviour>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.BaseInput>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.BaseInput>());
		// BaseInputModule, PointerInputModule and StandaloneInputModule form one inheritance
		// chain, so a StandaloneInputModule on a parent appears in all three lists.
		ins.GetComponentsInParent<UnityEngine.EventSystems.BaseInputModule>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.BaseInputModule>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.PointerInputModule>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.PointerInputModule>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.StandaloneInputModule>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.StandaloneInputModule>());
		// Physics2DRaycaster derives from PhysicsRaycaster, which derives from BaseRaycaster, and
		// GraphicRaycaster below also derives from BaseRaycaster. A canvas with a GraphicRaycaster
		// therefore adds one entry to the BaseRaycaster list and one to its own.
		ins.GetComponentsInParent<UnityEngine.EventSystems.BaseRaycaster>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.BaseRaycaster>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.Physics2DRaycaster>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.Physics2DRaycaster>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.PhysicsRaycaster>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.PhysicsRaycaster>());
		ins.GetComponentsInParent<UnityEngine.UI.Button>(false,new  System.Collections.Generic.List<UnityEngine.UI.Button>());
		ins.GetComponentsInParent<UnityEngine.UI.Dropdown>(false,new  System.Collections.Generic.List<UnityEngine.UI.Dropdown>());
		// Graphic is the base of MaskableGraphic, which is the base of Image, RawImage and Text.
		// An Image on a parent is found by the Graphic, MaskableGraphic and Image lines, and also
		// by the ICanvasElement, IClippable, IMaskable and ILayoutElement lines near the end.
		ins.GetComponentsInParent<UnityEngine.UI.Graphic>(false,new  System.Collections.Generic.List<UnityEngine.UI.Graphic>());
		ins.GetComponentsInParent<UnityEngine.UI.GraphicRaycaster>(false,new  System.Collections.Generic.List<UnityEngine.UI.GraphicRaycaster>());
		ins.GetComponentsInParent<UnityEngine.UI.Image>(false,new  System.Collections.Generic.List<UnityEngine.UI.Image>());
		ins.GetComponentsInParent<UnityEngine.UI.InputField>(false,new  System.Collections.Generic.List<UnityEngine.UI.InputField>());
		ins.GetComponentsInParent<UnityEngine.UI.Mask>(false,new  System.Collections.Generic.List<UnityEngine.UI.Mask>());
		ins.GetComponentsInParent<UnityEngine.UI.MaskableGraphic>(false,new  System.Collections.Generic.List<UnityEngine.UI.MaskableGraphic>());
		ins.GetComponentsInParent<UnityEngine.UI.RawImage>(false,new  System.Collections.Generic.List<UnityEngine.UI.RawImage>());
		ins.GetComponentsInParent<UnityEngine.UI.RectMask2D>(false,new  System.Collections.Generic.List<UnityEngine.UI.RectMask2D>());
		ins.GetComponentsInParent<UnityEngine.UI.Scrollbar>(false,new  System.Collections.Generic.List<UnityEngine.UI.Scrollbar>());
		ins.GetComponentsInParent<UnityEngine.UI.ScrollRect>(false,new  System.Collections.Generic.List<UnityEngine.UI.ScrollRect>());
		// Selectable is the base of Button, Dropdown, InputField, Scrollbar, Slider and Toggle. A
		// Slider on a parent is returned by this line and its own, and, since Selectable
		// implements the pointer, select and move handler interfaces, by several interface lines
		// at the end too.
		ins.GetComponentsInParent<UnityEngine.UI.Selectable>(false,new  System.Collections.Generic.List<UnityEngine.UI.Selectable>());
		ins.GetComponentsInParent<UnityEngine.UI.Slider>(false,new  System.Collections.Generic.List<UnityEngine.UI.Slider>());
		ins.GetComponentsInParent<UnityEngine.UI.Text>(false,new  System.Collections.Generic.List<UnityEngine.UI.Text>());
		ins.GetComponentsInParent<UnityEngine.UI.Toggle>(false,new  System.Collections.Generic.List<UnityEngine.UI.Toggle>());
		ins.GetComponentsInParent<UnityEngine.UI.ToggleGroup>(false,new  System.Collections.Generic.List<UnityEngine.UI.ToggleGroup>());
		ins.GetComponentsInParent<UnityEngine.UI.AspectRatioFitter>(false,new  System.Collections.Generic.List<UnityEngine.UI.AspectRatioFitter>());
		ins.GetComponentsInParent<UnityEngine.UI.CanvasScaler>(false,new  System.Collections.Generic.List<UnityEngine.UI.CanvasScaler>());
		ins.GetComponentsInParent<UnityEngine.UI.ContentSizeFitter>(false,new  System.Collections.Generic.List<UnityEngine.UI.ContentSizeFitter>());
		// GridLayoutGroup derives from LayoutGroup directly, while HorizontalLayoutGroup and
		// VerticalLayoutGroup derive through HorizontalOrVerticalLayoutGroup. A
		// VerticalLayoutGroup on a parent therefore appears in three lists: LayoutGroup,
		// HorizontalOrVerticalLayoutGroup and VerticalLayoutGroup.
		ins.GetComponentsInParent<UnityEngine.UI.GridLayoutGroup>(false,new  System.Collections.Generic.List<UnityEngine.UI.GridLayoutGroup>());
		ins.GetComponentsInParent<UnityEngine.UI.HorizontalLayoutGroup>(false,new  System.Collections.Generic.List<UnityEngine.UI.HorizontalLayoutGroup>());
		ins.GetComponentsInParent<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>(false,new  System.Collections.Generic.List<UnityEngine.UI.HorizontalOrVerticalLayoutGroup>());
		ins.GetComponentsInParent<UnityEngine.UI.LayoutElement>(false,new  System.Collections.Generic.List<UnityEngine.UI.LayoutElement>());
		ins.GetComponentsInParent<UnityEngine.UI.LayoutGroup>(false,new  System.Collections.Generic.List<UnityEngine.UI.LayoutGroup>());
		ins.GetComponentsInParent<UnityEngine.UI.VerticalLayoutGroup>(false,new  System.Collections.Generic.List<UnityEngine.UI.VerticalLayoutGroup>());
		// BaseMeshEffect is the base of Shadow and PositionAsUV1, and Outline derives from Shadow.
		// An Outline on a parent is returned by the BaseMeshEffect, Shadow and Outline lines and
		// by the IMeshModifier line below; a plain Shadow by all of those except Outline.
		ins.GetComponentsInParent<UnityEngine.UI.BaseMeshEffect>(false,new  System.Collections.Generic.List<UnityEngine.UI.BaseMeshEffect>());
		ins.GetComponentsInParent<UnityEngine.UI.Outline>(false,new  System.Collections.Generic.List<UnityEngine.UI.Outline>());
		ins.GetComponentsInParent<UnityEngine.UI.PositionAsUV1>(false,new  System.Collections.Generic.List<UnityEngine.UI.PositionAsUV1>());
		ins.GetComponentsInParent<UnityEngine.UI.Shadow>(false,new  System.Collections.Generic.List<UnityEngine.UI.Shadow>());
		// From here on, the types are the game's own components and those of the plugins it uses,
		// such as I2 Localization and EZ Camera Shake. They are referenced in the same way as the
		// engine types above. Removing any of those types from the project also requires removing
		// its line here, or this file stops compiling.
		ins.GetComponentsInParent<BuglyInit>(false,new  System.Collections.Generic.List<BuglyInit>());
		// Types without a namespace prefix, here and below, resolve through the global namespace
		// or through one of the using directives at the top. A simple name that two imported
		// namespaces both declare becomes ambiguous and must be written in full.
		ins.GetComponentsInParent<EZCameraShake.CameraShaker>(false,new  System.Collections.Generic.List<EZCameraShake.CameraShaker>());
		// I2.CoroutineManager and I2.Loc.CoroutineManager are two distinct types that share a
		// simple name. Each needs its own line with its fully qualified name. The using directive
		// for I2.Loc at the top of the file makes the bare name ambiguous in this case.
		ins.GetComponentsInParent<I2.CoroutineManager>(false,new  System.Collections.Generic.List<I2.CoroutineManager>());
		ins.GetComponentsInParent<I2.Loc.CoroutineManager>(false,new  System.Collections.Generic.List<I2.Loc.CoroutineManager>());
		// The I2.Loc components are all written with their full namespace even though I2.Loc is
		// imported, so another type with the same simple name elsewhere would not break these
		// lines.
		ins.GetComponentsInParent<I2.Loc.LanguageSource>(false,new  System.Collections.Generic.List<I2.Loc.LanguageSource>());
		ins.GetComponentsInParent<I2.Loc.Localize>(false,new  System.Collections.Generic.List<I2.Loc.Localize>());
		ins.GetComponentsInParent<I2.Loc.LocalizeDropdown>(false,new  System.Collections.Generic.List<I2.Loc.LocalizeDropdown>());
		ins.GetComponentsInParent<I2.Loc.AutoChangeCultureInfo>(false,new  System.Collections.Generic.List<I2.Loc.AutoChangeCultureInfo>());
		ins.GetComponentsInParent<I2.Loc.LocalizationParamsManager>(false,new  System.Collections.Generic.List<I2.Loc.LocalizationParamsManager>());
		ins.GetComponentsInParent<I2.Loc.RegisterGlobalParameters>(false,new  System.Collections.Generic.List<I2.Loc.RegisterGlobalParameters>());
		ins.GetComponentsInParent<I2.Loc.ResourceManager>(false,new  System.Collections.Generic.List<I2.Loc.ResourceManager>());
		ins.GetComponentsInParent<I2.Loc.SetLanguage>(false,new  System.Collections.Generic.List<I2.Loc.SetLanguage>());
		// From here the type names are written exactly as declared in the project. Nothing in this
		// method depends on what those classes do, only on each being a type that
		// GetComponentsInParent<T> accepts as its argument.
		ins.GetComponentsInParent<AudioManager>(false,new  System.Collections.Generic.List<AudioManager>());
		ins.GetComponentsInParent<SoundTrigger>(false,new  System.Collections.Generic.List<SoundTrigger>());
		ins.GetComponentsInParent<WeaponController>(false,new  System.Collections.Generic.List<WeaponController>());
		ins.GetComponentsInParent<_BattleEffectSystem>(false,new  System.Collections.Generic.List<_BattleEffectSystem>());
		ins.GetComponentsInParent<_BattlePreload>(false,new  System.Collections.Generic.List<_BattlePreload>());
		ins.GetComponentsInParent<_BattleShipUi>(false,new  System.Collections.Generic.List<_BattleShipUi>());
		ins.GetComponentsInParent<BlurBg>(false,new  System.Collections.Generic.List<BlurBg>());
		ins.GetComponentsInParent<BlurEffect>(false,new  System.Collections.Generic.List<BlurEffect>());
		ins.GetComponentsInParent<ObjectGroup>(false,new  System.Collections.Generic.List<ObjectGroup>());
		ins.GetComponentsInParent<_AssetsManager>(false,new  System.Collections.Generic.List<_AssetsManager>());
		ins.GetComponentsInParent<__Game__>(false,new  System.Collections.Generic.List<__Game__>());
		ins.GetComponentsInParent<_ChangePlayerImg>(false,new  System.Collections.Generic.List<_ChangePlayerImg>());
		ins.GetComponentsInParent<_Login>(false,new  System.Collections.Generic.List<_Login>());
		ins.GetComponentsInParent<_LoginBg>(false,new  System.Collections.Generic.List<_LoginBg>());
		ins.GetComponentsInParent<_LoginLogo>(false,new  System.Collections.Generic.List<_LoginLogo>());
		ins.GetComponentsInParent<_Notice>(false,new  System.Collections.Generic.List<_Notice>());
		ins.GetComponentsInParent<_OpDirector>(false,new  System.Collections.Generic.List<_OpDirector>());
		ins.GetComponentsInParent<_ServerListItem>(false,new  System.Collections.Generic.List<_ServerListItem>());
		ins.GetComponentsInParent<_ServerNotice>(false,new  System.Collections.Generic.List<_ServerNotice>());
		ins.GetComponentsInParent<_StartAnimation>(false,new  System.Collections.Generic.List<_StartAnimation>());
		ins.GetComponentsInParent<_SwitchServerList>(false,new  System.Collections.Generic.List<_SwitchServerList>());
		ins.GetComponentsInParent<AlwaysLookAtNextPosition>(false,new  System.Collections.Generic.List<AlwaysLookAtNextPosition>());
		ins.GetComponentsInParent<CameraShakerController>(false,new  System.Collections.Generic.List<CameraShakerController>());
		ins.GetComponentsInParent<Delay>(false,new  System.Collections.Generic.List<Delay>());
		ins.GetComponentsInParent<DelayDestroy>(false,new  System.Collections.Generic.List<DelayDestroy>());
		ins.GetComponentsInParent<EffectOrderUtil>(false,new  System.Collections.Generic.List<EffectOrderUtil>());
		ins.GetComponentsInParent<EffectTextGradient>(false,new  System.Collections.Generic.List<EffectTextGradient>());
		ins.GetComponentsInParent<ModelAlpha>(false,new  System.Collections.Generic.List<ModelAlpha>());
		ins.GetComponentsInParent<MovingTracker>(false,new  System.Collections.Generic.List<MovingTracker>());
		ins.GetComponentsInParent<Orbit2D>(false,new  System.Collections.Generic.List<Orbit2D>());
		ins.GetComponentsInParent<PrefabLightmapData>(false,new  System.Collections.Generic.List<PrefabLightmapData>());
		ins.GetComponentsInParent<ShipDie>(false,new  System.Collections.Generic.List<ShipDie>());
		ins.GetComponentsInParent<StarFlickering_world>(false,new  System.Collections.Generic.List<StarFlickering_world>());
		ins.GetComponentsInParent<TouchRotateModel>(false,new  System.Collections.Generic.List<TouchRotateModel>());
		ins.GetComponentsInParent<UIDepth>(false,new  System.Collections.Generic.List<UIDepth>());
		// A leading underscore is an ordinary part of a C# identifier. Renaming one of these
		// classes has to be mirrored in both the type argument and the list element type of its
		// line, or the line no longer compiles.
		ins.GetComponentsInParent<_AnimationRandomDelay>(false,new  System.Collections.Generic.List<_AnimationRandomDelay>());
		ins.GetComponentsInParent<_AnimatorContinueOnEnable>(false,new  System.Collections.Generic.List<_AnimatorContinueOnEnable>());
		ins.GetComponentsInParent<_BillBoard>(false,new  System.Collections.Generic.List<_BillBoard>());
		ins.GetComponentsInParent<_BillBoard_UpdatePerFrame>(false,new  System.Collections.Generic.List<_BillBoard_UpdatePerFrame>());
		ins.GetComponentsInParent<_CameraMove>(false,new  System.Collections.Generic.List<_CameraMove>());
		ins.GetComponentsInParent<_CameraMove_Galaxy>(false,new  System.Collections.Generic.List<_CameraMove_Galaxy>());
		ins.GetComponentsInParent<_ItemVisibleSetting>(false,new  System.Collections.Generic.List<_ItemVisibleSetting>());
		ins.GetComponentsInParent<_WorldTouchPanel>(false,new  System.Collections.Generic.List<_WorldTouchPanel>());
		ins.GetComponentsInParent<TimeManager>(false,new  System.Collections.Generic.List<TimeManager>());
		ins.GetComponentsInParent<TouchDrag>(false,new  System.Collections.Generic.List<TouchDrag>());
		ins.GetComponentsInParent<UpdateManager>(false,new  System.Collections.Generic.List<UpdateManager>());
		ins.GetComponentsInParent<_CityTouchMove>(false,new  System.Collections.Generic.List<_CityTouchMove>());
		ins.GetComponentsInParent<_Downloader>(false,new  System.Collections.Generic.List<_Downloader>());
		ins.GetComponentsInParent<_ModelClickable>(false,new  System.Collections.Generic.List<_ModelClickable>());
		ins.GetComponentsInParent<_SubTitle>(false,new  System.Collections.Generic.List<_SubTitle>());
		ins.GetComponentsInParent<CameraToSpaceScroll>(false,new  System.Collections.Generic.List<CameraToSpaceScroll>());
		ins.GetComponentsInParent<_LightPotRunner>(false,new  System.Collections.Generic.List<_LightPotRunner>());
		ins.GetComponentsInParent<_PirateAnim>(false,new  System.Collections.Generic.List<_PirateAnim>());
		ins.GetComponentsInParent<_TextCountNum>(false,new  System.Collections.Generic.List<_TextCountNum>());
		// _TextCountNum and _TextCountNumber are two separate type names; similar names never
		// share an instantiation, so each keeps its own line.
		ins.GetComponentsInParent<_TextCountNumber>(false,new  System.Collections.Generic.List<_TextCountNumber>());
		ins.GetComponentsInParent<_TextCountTime>(false,new  System.Collections.Generic.List<_TextCountTime>());
		ins.GetComponentsInParent<SetGridVisible>(false,new  System.Collections.Generic.List<SetGridVisible>());
		ins.GetComponentsInParent<ImageShine>(false,new  System.Collections.Generic.List<ImageShine>());
		ins.GetComponentsInParent<_SBG_broadcast>(false,new  System.Collections.Generic.List<_SBG_broadcast>());
		ins.GetComponentsInParent<_SBG_fleetShip>(false,new  System.Collections.Generic.List<_SBG_fleetShip>());
		ins.GetComponentsInParent<_SBG_joinPanel>(false,new  System.Collections.Generic.List<_SBG_joinPanel>());
		ins.GetComponentsInParent<_SBG_planetPanel>(false,new  System.Collections.Generic.List<_SBG_planetPanel>());
		ins.GetComponentsInParent<_SpaceBattleGuide>(false,new  System.Collections.Generic.List<_SpaceBattleGuide>());
		ins.GetComponentsInParent<_AreaBoard>(false,new  System.Collections.Generic.List<_AreaBoard>());
		ins.GetComponentsInParent<_BaseWarpEffectControl>(false,new  System.Collections.Generic.List<_BaseWarpEffectControl>());
		ins.GetComponentsInParent<_FleetLine>(false,new  System.Collections.Generic.List<_FleetLine>());
		ins.GetComponentsInParent<_GalaxyRotate>(false,new  System.Collections.Generic.List<_GalaxyRotate>());
		ins.GetComponentsInParent<_Galaxy_NameTag>(false,new  System.Collections.Generic.List<_Galaxy_NameTag>());
		ins.GetComponentsInParent<_SpaceScroll>(false,new  System.Collections.Generic.List<_SpaceScroll>());
		ins.GetComponentsInParent<_WorldMeteor>(false,new  System.Collections.Generic.List<_WorldMeteor>());
		// HelloWorld and the types after it are referenced in exactly the same way as the game's
		// components; each line names its own instantiation as long as the type stays in the
		// project.
		ins.GetComponentsInParent<HelloWorld>(false,new  System.Collections.Generic.List<HelloWorld>());
		ins.GetComponentsInParent<Invocation>(false,new  System.Collections.Generic.List<Invocation>());
		ins.GetComponentsInParent<DelegateDemo>(false,new  System.Collections.Generic.List<DelegateDemo>());
		ins.GetComponentsInParent<Inheritance>(false,new  System.Collections.Generic.List<Inheritance>());
		ins.GetComponentsInParent<CLRRedirectionDemo>(false,new  System.Collections.Generic.List<CLRRedirectionDemo>());
		ins.GetComponentsInParent<CoroutineDemo>(false,new  System.Collections.Generic.List<CoroutineDemo>());
		// The adaptor type is referenced like any other component. Hot-updated behaviours are
		// reached on a GameObject through it, so a lookup of the adaptor among parents is bound
		// here as well.
		ins.GetComponentsInParent<MonoBehaviourAdapter.Adaptor>(false,new  System.Collections.Generic.List<MonoBehaviourAdapter.Adaptor>());
		// A new type can go anywhere in the method. Because no statement depends on another,
		// appending it at the end of the component block or beside related types makes no
		// difference at run time.
		ins.GetComponentsInParent<MonoBehaviourDemo>(false,new  System.Collections.Generic.List<MonoBehaviourDemo>());
		ins.GetComponentsInParent<ReflectionDemo>(false,new  System.Collections.Generic.List<ReflectionDemo>());
		ins.GetComponentsInParent<LitJsonDemo>(false,new  System.Collections.Generic.List<LitJsonDemo>());
		ins.GetComponentsInParent<ValueTypeBindingDemo>(false,new  System.Collections.Generic.List<ValueTypeBindingDemo>());
		ins.GetComponentsInParent<CameraManager>(false,new  System.Collections.Generic.List<CameraManager>());
		ins.GetComponentsInParent<_Scheduler>(false,new  System.Collections.Generic.List<_Scheduler>());
		ins.GetComponentsInParent<FeatureSwitch>(false,new  System.Collections.Generic.List<FeatureSwitch>());
		ins.GetComponentsInParent<_LoadingProfiler>(false,new  System.Collections.Generic.List<_LoadingProfiler>());
		ins.GetComponentsInParent<QuickLocalize>(false,new  System.Collections.Generic.List<QuickLocalize>());
		ins.GetComponentsInParent<_JDHttp>(false,new  System.Collections.Generic.List<_JDHttp>());
		ins.GetComponentsInParent<_JDSocketManager>(false,new  System.Collections.Generic.List<_JDSocketManager>());
		ins.GetComponentsInParent<_NetworkLoading>(false,new  System.Collections.Generic.List<_NetworkLoading>());
		ins.GetComponentsInParent<_TouchBlockLayer>(false,new  System.Collections.Generic.List<_TouchBlockLayer>());
		ins.GetComponentsInParent<LocalAccount>(false,new  System.Collections.Generic.List<LocalAccount>());
		ins.GetComponentsInParent<SDKInterface>(false,new  System.Collections.Generic.List<SDKInterface>());
		ins.GetComponentsInParent<CameraAdapt>(false,new  System.Collections.Generic.List<CameraAdapt>());
		ins.GetComponentsInParent<ContinuousSlider>(false,new  System.Collections.Generic.List<ContinuousSlider>());
		// This type is written with the UnityEngine.UI namespace, but it is not among the stock UI
		// components listed above. It is grouped with the game's own UI helpers.
		ins.GetComponentsInParent<UnityEngine.UI.EmptyButton>(false,new  System.Collections.Generic.List<UnityEngine.UI.EmptyButton>());
		// InputFieldLimit, JDCanvasScaler and the helpers after them are project types; whatever
		// base class any of them has, only this line names the helper's own instantiation.
		ins.GetComponentsInParent<InputFieldLimit>(false,new  System.Collections.Generic.List<InputFieldLimit>());
		ins.GetComponentsInParent<JDCanvasScaler>(false,new  System.Collections.Generic.List<JDCanvasScaler>());
		ins.GetComponentsInParent<Text4Coord>(false,new  System.Collections.Generic.List<Text4Coord>());
		ins.GetComponentsInParent<TextUnderLine>(false,new  System.Collections.Generic.List<TextUnderLine>());
		ins.GetComponentsInParent<UIPolygon>(false,new  System.Collections.Generic.List<UIPolygon>());
		ins.GetComponentsInParent<CameraRotateRound>(false,new  System.Collections.Generic.List<CameraRotateRound>());
		// Listing a type twice still compiles. The second line simply repeats the parent walk and
		// one allocation without naming anything new.
		ins.GetComponentsInParent<_AlertError>(false,new  System.Collections.Generic.List<_AlertError>());
		ins.GetComponentsInParent<_AlertLoading>(false,new  System.Collections.Generic.List<_AlertLoading>());
		ins.GetComponentsInParent<_AlertOk>(false,new  System.Collections.Generic.List<_AlertOk>());
		ins.GetComponentsInParent<_AlertYesNo>(false,new  System.Collections.Generic.List<_AlertYesNo>());
		ins.GetComponentsInParent<_AlertYesNoWithPrompt>(false,new  System.Collections.Generic.List<_AlertYesNoWithPrompt>());
		ins.GetComponentsInParent<_FpsCounter>(false,new  System.Collections.Generic.List<_FpsCounter>());
		ins.GetComponentsInParent<_Hint>(false,new  System.Collections.Generic.List<_Hint>());
		ins.GetComponentsInParent<_HintOld>(false,new  System.Collections.Generic.List<_HintOld>());
		ins.GetComponentsInParent<_ListItem>(false,new  System.Collections.Generic.List<_ListItem>());
		ins.GetComponentsInParent<_ListView>(false,new  System.Collections.Generic.List<_ListView>());
		// TestTemplate is the last plain component type before the interface block, so further
		// component types can be appended right after it.
		ins.GetComponentsInParent<TestTemplate>(false,new  System.Collections.Generic.List<TestTemplate>());
		// From this line to the end, most type arguments are interfaces and other non-component
		// types. The generic overload accepts them, and the results hold only the components on
		// the parents that implement the type. Interface lookups are common for event handlers,
		// which is why each handler interface has its own line.
		ins.GetComponentsInParent<System.Collections.IEnumerable>(false,new  System.Collections.Generic.List<System.Collections.IEnumerable>());
		// Transform implements IEnumerable over its children, so for C under B under A, all
		// active, this lookup returns at least three entries, the three Transforms, plus any other
		// component on the chain whose class implements IEnumerable.
		ins.GetComponentsInParent<UnityEngine.ICanvasRaycastFilter>(false,new  System.Collections.Generic.List<UnityEngine.ICanvasRaycastFilter>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerEnterHandler>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.IPointerEnterHandler>());
		// IEventSystemHandler is the base interface of every handler interface in this block. A
		// parent Button is returned by this line as well as by IPointerClickHandler,
		// ISubmitHandler and the other handler lines that Selectable implements.
		ins.GetComponentsInParent<UnityEngine.EventSystems.IEventSystemHandler>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.IEventSystemHandler>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerExitHandler>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.IPointerExitHandler>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerDownHandler>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.IPointerDownHandler>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerUpHandler>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.IPointerUpHandler>());
		// This lookup returns every component on the chain that implements IPointerClickHandler,
		// such as Button and Toggle, with the interface type matched exactly as written.
		ins.GetComponentsInParent<UnityEngine.EventSystems.IPointerClickHandler>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.IPointerClickHandler>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.IInitializePotentialDragHandler>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.IInitializePotentialDragHandler>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.IBeginDragHandler>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.IBeginDragHandler>());
		// The drag interfaces are separate: a component handling only IDragHandler is found here
		// but not by the IBeginDragHandler or IEndDragHandler lines. ScrollRect implements all
		// three together with IInitializePotentialDragHandler and IScrollHandler, so it appears in
		// each of those lists.
		ins.GetComponentsInParent<UnityEngine.EventSystems.IDragHandler>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.IDragHandler>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.IEndDragHandler>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.IEndDragHandler>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.IDropHandler>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.IDropHandler>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.IScrollHandler>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.IScrollHandler>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.IUpdateSelectedHandler>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.IUpdateSelectedHandler>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.ISelectHandler>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.ISelectHandler>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.IDeselectHandler>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.IDeselectHandler>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.IMoveHandler>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.IMoveHandler>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.ISubmitHandler>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.ISubmitHandler>());
		ins.GetComponentsInParent<UnityEngine.EventSystems.ICancelHandler>(false,new  System.Collections.Generic.List<UnityEngine.EventSystems.ICancelHandler>());
		// ICanvasElement is implemented by Graphic and by several Selectable subclasses, so on UI
		// chains its results overlap heavily with the Graphic line's; the two stay distinct
		// instantiations.
		ins.GetComponentsInParent<UnityEngine.UI.ICanvasElement>(false,new  System.Collections.Generic.List<UnityEngine.UI.ICanvasElement>());
		ins.GetComponentsInParent<UnityEngine.ISerializationCallbackReceiver>(false,new  System.Collections.Generic.List<UnityEngine.ISerializationCallbackReceiver>());
		// ILayoutElement is implemented by Image, Text, LayoutElement, ScrollRect and the layout
		// groups, so a UI chain usually yields several entries here even when no LayoutElement
		// component is present.
		ins.GetComponentsInParent<UnityEngine.UI.ILayoutElement>(false,new  System.Collections.Generic.List<UnityEngine.UI.ILayoutElement>());
		ins.GetComponentsInParent<UnityEngine.UI.IClippable>(false,new  System.Collections.Generic.List<UnityEngine.UI.IClippable>());
		ins.GetComponentsInParent<UnityEngine.UI.IMaskable>(false,new  System.Collections.Generic.List<UnityEngine.UI.IMaskable>());
		ins.GetComponentsInParent<UnityEngine.UI.IMaterialModifier>(false,new  System.Collections.Generic.List<UnityEngine.UI.IMaterialModifier>());
		// IClipper is implemented by RectMask2D, while IClippable, three lines up, is implemented
		// by MaskableGraphic; a search of the parents for IClipper finds the clipping ancestors of
		// an element.
		ins.GetComponentsInParent<UnityEngine.UI.IClipper>(false,new  System.Collections.Generic.List<UnityEngine.UI.IClipper>());
		// ILayoutGroup and ILayoutSelfController both extend ILayoutController, so a parent layout
		// group or ContentSizeFitter is returned by the ILayoutController line as well as by its
		// own interface's line. LayoutElement implements ILayoutIgnorer.
		ins.GetComponentsInParent<UnityEngine.UI.ILayoutGroup>(false,new  System.Collections.Generic.List<UnityEngine.UI.ILayoutGroup>());
		ins.GetComponentsInParent<UnityEngine.UI.ILayoutController>(false,new  System.Collections.Generic.List<UnityEngine.UI.ILayoutController>());
		ins.GetComponentsInParent<UnityEngine.UI.ILayoutSelfController>(false,new  System.Collections.Generic.List<UnityEngine.UI.ILayoutSelfController>());
		ins.GetComponentsInParent<UnityEngine.UI.ILayoutIgnorer>(false,new  System.Collections.Generic.List<UnityEngine.UI.ILayoutIgnorer>());
		ins.GetComponentsInParent<UnityEngine.UI.IMeshModifier>(false,new  System.Collections.Generic.List<UnityEngine.UI.IMeshModifier>());
		// This is the only interface from I2.Loc; like the I2.Loc components above it carries its
		// full name, so the import at the top does not affect it.
		ins.GetComponentsInParent<I2.Loc.ILocalizationParamsManager>(false,new  System.Collections.Generic.List<I2.Loc.ILocalizationParamsManager>());
		// System.IComparable is referenced here like the other interfaces. A lookup against it
		// returns only the parent components that implement it.
		ins.GetComponentsInParent<System.IComparable>(false,new  System.Collections.Generic.List<System.IComparable>());
		// _PlanetEffect is a component type placed among the interfaces and behaves exactly as it
		// would in the component block. After the adaptor type's line the method returns, with
		// every buffer already unreachable.
		ins.GetComponentsInParent<_PlanetEffect>(false,new  System.Collections.Generic.List<_PlanetEffect>());
		// The name keeps its spelling as written in the ILRuntime namespace, because the line must
		// match the type's declared name to compile.
		ins.GetComponentsInParent<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>(false,new  System.Collections.Generic.List<ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType>());
	}
}
