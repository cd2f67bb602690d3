// Stand-in for UnityEngine.EventSystems: the route a person's touch takes through the UI (the stand-in has no input device).
// The start calls UIInput.Click / Drag / Type on a GameObject; the events reach its IPointer*Handler components as a touch would.
using System;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public static class UIInput
    {
        internal static GameObject s_over;

        // Input is shut while the EventSystem's input modules are all disabled (as the game does during dialog animations).
        public static bool Blocked
        {
            get
            {
                var es = EventSystem.current;
                var ms = es != null ? es.GetComponents<BaseInputModule>() : new BaseInputModule[0];
                return ms.Length > 0 && !Array.Exists(ms, m => m.isActiveAndEnabled);
            }
        }

        static Camera EventCamera(GameObject go)
        {
            var canvas = go.GetComponentInParent<Canvas>();
            return canvas != null && canvas.renderMode != RenderMode.ScreenSpaceOverlay ? canvas.worldCamera : null;
        }
        // Centre of the object's rect on the screen.
        public static Vector2 ScreenPoint(GameObject go)
        {
            var rt = go.transform as RectTransform;
            var world = rt != null ? rt.TransformPoint(rt.rect.center) : go.transform.position;
            var cam = EventCamera(go);
            return cam != null ? (Vector2)cam.WorldToScreenPoint(world) : (Vector2)world;
        }

        internal static bool Usable(Component c) => c && (!(c is Behaviour b) || b.isActiveAndEnabled);

        // Calls the handler on every enabled component of go that implements T.
        internal static void Execute<T>(GameObject go, Action<T> f) where T : class, IEventSystemHandler
        {
            if (!go) return;
            foreach (var c in go.GetComponents<Component>())
                if (c is T h && Usable(c)) { try { f(h); } catch (Exception e) { Debug.LogException(e); } }
        }
        // The first object from go up its parents that handles T.
        internal static GameObject Handler<T>(GameObject go) where T : class, IEventSystemHandler
        {
            for (var t = go ? go.transform : null; t != null; t = t.parent)
                foreach (var c in t.gameObject.GetComponents<Component>())
                    if (c is T && Usable(c)) return t.gameObject;
            return null;
        }
        internal static GameObject ExecuteHierarchy<T>(GameObject go, Action<T> f) where T : class, IEventSystemHandler
        {
            var h = Handler<T>(go);
            if (h) Execute(h, f);
            return h;
        }

        static PointerEventData Press(GameObject go)
        {
            var es = EventSystem.current;
            var p = ScreenPoint(go);
            var data = new PointerEventData(es) { position = p, pressPosition = p, pressEventCamera = EventCamera(go), m_clickOk = true };
            s_over = go;
            for (var t = go.transform; t != null; t = t.parent) { data.m_hovered.Add(t.gameObject); Execute<IPointerEnterHandler>(t.gameObject, h => h.OnPointerEnter(data)); }
            if (es != null && Handler<ISelectHandler>(go) != es.currentSelectedGameObject) es.SetSelectedGameObject(null, data);
            data.m_press = ExecuteHierarchy<IPointerDownHandler>(go, h => h.OnPointerDown(data)) ?? Handler<IPointerClickHandler>(go);
            data.m_drag = Handler<IDragHandler>(go);
            if (data.m_drag) Execute<IInitializePotentialDragHandler>(data.m_drag, h => h.OnInitializePotentialDrag(data));
            return data;
        }
        static void Release(PointerEventData data, GameObject go)
        {
            var press = data.m_press;
            if (press) Execute<IPointerUpHandler>(press, h => h.OnPointerUp(data));
            if (press && data.m_clickOk && press == Handler<IPointerClickHandler>(go)) Execute<IPointerClickHandler>(press, h => h.OnPointerClick(data));
            if (data.m_dragging) Execute<IEndDragHandler>(data.m_drag, h => h.OnEndDrag(data));
            foreach (var h in data.m_hovered) Execute<IPointerExitHandler>(h, x => x.OnPointerExit(data));
            s_over = null;
        }

        static bool Ready(GameObject go)
        {
            if (!go || !go.activeInHierarchy) { Debug.LogWarning("UIInput: " + (go ? go.name : "null") + " is not active"); return false; }
            if (Blocked) { Debug.LogWarning("UIInput: input is blocked (input modules disabled)"); return false; }
            return true;
        }

        // A tap: enter, down, up, click, exit.
        public static bool Click(GameObject go)
        {
            if (!Ready(go)) return false;
            Release(Press(go), go);
            return true;
        }

        // A press on go moved by `move` screen units in `steps` steps, then released: begin drag at the press, drag per step, end drag; no click.
        public static bool Drag(GameObject go, Vector2 move, int steps = 5)
        {
            if (!Ready(go)) return false;
            var data = Press(go);
            if (data.m_drag)
            {
                Execute<IBeginDragHandler>(data.m_drag, h => h.OnBeginDrag(data));
                data.m_dragging = true;
                if (data.m_press && data.m_press != data.m_drag) { Execute<IPointerUpHandler>(data.m_press, h => h.OnPointerUp(data)); data.m_press = null; }
            }
            data.m_clickOk = false;
            steps = Math.Max(1, steps);
            var d = move / steps;
            for (int i = 0; i < steps; i++)
            {
                data.position += d; data.delta = d;
                if (data.m_dragging) Execute<IDragHandler>(data.m_drag, h => h.OnDrag(data));
            }
            Release(data, go);
            return true;
        }

        // Taps the input field, types the text (each character through its checks) and ends the edit.
        public static bool Type(GameObject go, string text)
        {
            var field = go ? go.GetComponentInParent<InputField>() : null;
            if (field == null || !Click(field.gameObject)) return false;
            field.Activate();
            field.TypeText(text);
            var es = EventSystem.current;
            if (es != null && es.currentSelectedGameObject == field.gameObject) es.SetSelectedGameObject(null);
            else field.Deactivate();
            return true;
        }
    }
}
