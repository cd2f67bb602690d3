// Stand-in for UnityEngine.UI (Unity UI: layout and canvas scaling), written from this project's calls.
// Layout components are only present (the stand-in does not arrange children: nothing is drawn).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface ILayoutElement { }
    public interface ILayoutController { }
    public interface ILayoutGroup : ILayoutController { }
    public interface ILayoutSelfController : ILayoutController { }
    public interface ILayoutIgnorer { }

    // Not abstract here, so a placeholder's GetComponent<LayoutGroup>() can supply one.
    public class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutGroup { }
    public class HorizontalOrVerticalLayoutGroup : LayoutGroup { }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class GridLayoutGroup : LayoutGroup { }
    public class ContentSizeFitter : UIBehaviour, ILayoutSelfController { }
    public class LayoutElement : UIBehaviour, ILayoutElement, ILayoutIgnorer { }
    public class AspectRatioFitter : UIBehaviour, ILayoutSelfController { }

    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
        public ScaleMode uiScaleMode { get; set; }
        public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
        public float matchWidthOrHeight { get; set; }
    }
}
