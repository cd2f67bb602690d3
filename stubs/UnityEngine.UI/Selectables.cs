// Stand-in for UnityEngine.UI (Unity UI: controls that hold their values and fire their events), written from this project's calls.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IMoveHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
    {
        [SerializeField] bool m_Interactable = true;
        [SerializeField] Graphic m_TargetGraphic;
        public bool interactable { get => m_Interactable; set => m_Interactable = value; }
        public Graphic targetGraphic { get { OwnGraphic(); return m_TargetGraphic; } set => m_TargetGraphic = value; }
        public Image image { get { OwnGraphic(); return m_TargetGraphic as Image; } set => m_TargetGraphic = value; }
        // The control's own graphic; in a blank placeholder an Image is added, as a prefab's control would hold one
        // (also before Awake, while the object is inactive: the prefab held it all along).
        protected override void Awake() => OwnGraphic(true);
        void OwnGraphic(bool awake = false)
        {
            if (m_TargetGraphic == null && (awake || m_go != null && m_go.InPlaceholder)) m_TargetGraphic = GetComponent<Graphic>() ?? GetComponent<Image>();
        }

        // Interactable unless switched off or inside a CanvasGroup that is not interactable.
        internal bool IsInteractable()
        {
            if (!m_Interactable) return false;
            for (var t = transform; t != null; t = t.parent)
                foreach (var g in t.GetComponents<CanvasGroup>())
                {
                    if (g.enabled && !g.interactable) return false;
                    if (g.ignoreParentGroups) return true;
                }
            return true;
        }
        public virtual void Select() { if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject); }
        // A press selects the control.
        public virtual void OnPointerDown(PointerEventData eventData) { if (IsInteractable() && EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject, eventData); }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void OnPointerEnter(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
        public virtual void OnMove(AxisEventData eventData) { }
        public virtual void OnSelect(BaseEventData eventData) { }
        public virtual void OnDeselect(BaseEventData eventData) { }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        protected Button() { }
        public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }
        public virtual void OnPointerClick(PointerEventData eventData) { if (IsActive() && IsInteractable()) m_OnClick.Invoke(); }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        [SerializeField] bool m_IsOn;
        public ToggleEvent onValueChanged = new ToggleEvent();
        protected Toggle() { }
        public bool isOn { get => m_IsOn; set { if (m_IsOn == value) return; m_IsOn = value; onValueChanged.Invoke(value); } }
        public virtual void OnPointerClick(PointerEventData eventData) { if (IsActive() && IsInteractable()) isOn = !isOn; }
    }
    public class ToggleGroup : UIBehaviour { }

    public class Slider : Selectable, IDragHandler, IInitializePotentialDragHandler, ICanvasElement
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        [SerializeField] RectTransform m_FillRect;
        [SerializeField] float m_MinValue;
        [SerializeField] float m_MaxValue = 1f;
        [SerializeField] bool m_WholeNumbers;
        [SerializeField] protected float m_Value;
        [SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();
        protected Slider() { }

        public RectTransform fillRect { get => m_FillRect; set => m_FillRect = value; }
        public float minValue { get => m_MinValue; set { m_MinValue = value; Set(m_Value, true); } }
        public float maxValue { get => m_MaxValue; set { m_MaxValue = value; Set(m_Value, true); } }
        public bool wholeNumbers { get => m_WholeNumbers; set { m_WholeNumbers = value; Set(m_Value, true); } }
        public virtual float value { get => m_WholeNumbers ? Mathf.Round(m_Value) : m_Value; set => Set(value, true); }
        public float normalizedValue
        {
            get => Mathf.Approximately(m_MinValue, m_MaxValue) ? 0 : Mathf.InverseLerp(m_MinValue, m_MaxValue, value);
            set => this.value = Mathf.Lerp(m_MinValue, m_MaxValue, value);
        }
        public SliderEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

        // Clamped to the range (and rounded for whole numbers); onValueChanged fires when the value changes.
        protected virtual void Set(float input, bool sendCallback)
        {
            float v = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (m_WholeNumbers) v = Mathf.Round(v);
            if (m_Value == v) return;
            m_Value = v;
            if (sendCallback) m_OnValueChanged.Invoke(v);
        }

        // A press or drag sets the value from the pointer's place along the bar (left to right).
        public override void OnPointerDown(PointerEventData eventData) { base.OnPointerDown(eventData); UpdateDrag(eventData); }
        public virtual void OnDrag(PointerEventData eventData) => UpdateDrag(eventData);
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { }
        void UpdateDrag(PointerEventData eventData)
        {
            var rt = m_FillRect != null && m_FillRect.parent is RectTransform p ? p : transform as RectTransform;
            if (!IsActive() || !IsInteractable() || rt == null || rt.rect.width <= 0) return;
            var local = rt.InverseTransformPoint(eventData.position);
            normalizedValue = Mathf.Clamp01((local.x - rt.rect.xMin) / rt.rect.width);
        }
    }

    public class Scrollbar : Selectable { }

    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler, ICanvasElement, ILayoutElement, ILayoutGroup
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        [SerializeField] RectTransform m_Content;
        [SerializeField] RectTransform m_Viewport;
        [SerializeField] bool m_Horizontal = true;
        [SerializeField] bool m_Vertical = true;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        Vector2 m_PointerStart, m_ContentStart;
        bool m_Dragging;
        protected ScrollRect() { }

        // A placeholder's scroll view holds the default layout that a prefab's would: Viewport/Content.
        public RectTransform content
        {
            get => m_Content != null || m_go == null || !m_go.InPlaceholder ? m_Content : m_Content = transform.Find("Viewport/Content").gameObject.GetComponent<RectTransform>();
            set => m_Content = value;
        }
        public bool vertical { get => m_Vertical; set => m_Vertical = value; }
        public ScrollRectEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        public Vector2 velocity { get; set; }
        RectTransform View => m_Viewport != null ? m_Viewport : transform as RectTransform;

        // Position 0 shows the content's start (left/bottom), 1 its end (right/top), measured in the view's space.
        void Bounds(int axis, out float viewMin, out float hidden, out float contentMin)
        {
            var vr = View.rect;
            var corners = new Vector3[4];
            m_Content.GetWorldCorners(corners);
            float a = View.InverseTransformPoint(corners[0])[axis], b = View.InverseTransformPoint(corners[2])[axis];
            viewMin = vr.min[axis]; contentMin = Math.Min(a, b); hidden = Math.Abs(b - a) - vr.size[axis];
        }
        float GetNormalized(int axis)
        {
            if (m_Content == null) return 0;
            Bounds(axis, out var vMin, out var hidden, out var cMin);
            return hidden <= 0 ? (vMin > cMin ? 1 : 0) : (vMin - cMin) / hidden;
        }
        void SetNormalized(float value, int axis)
        {
            if (m_Content == null) return;
            Bounds(axis, out var vMin, out var hidden, out var cMin);
            var p = m_Content.anchoredPosition; p[axis] += vMin - value * hidden - cMin;
            SetContentPosition(p);
        }
        void SetContentPosition(Vector2 position)
        {
            if (!m_Horizontal) position.x = m_Content.anchoredPosition.x;
            if (!m_Vertical) position.y = m_Content.anchoredPosition.y;
            if (position == m_Content.anchoredPosition) return;
            m_Content.anchoredPosition = position;
            m_OnValueChanged.Invoke(normalizedPosition);
        }
        public Vector2 normalizedPosition
        {
            get => new Vector2(GetNormalized(0), GetNormalized(1));
            set { SetNormalized(value.x, 0); SetNormalized(value.y, 1); }
        }
        public float verticalNormalizedPosition { get => GetNormalized(1); set => SetNormalized(value, 1); }
        public virtual void StopMovement() => velocity = Vector2.zero;

        // A drag moves the content with the pointer, kept inside the view; there is no inertia.
        Vector2 Local(PointerEventData e) => View.InverseTransformPoint(e.position);
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) => velocity = Vector2.zero;
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (!IsActive() || m_Content == null) return;
            m_PointerStart = Local(eventData); m_ContentStart = m_Content.anchoredPosition; m_Dragging = true;
        }
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || !IsActive()) return;
            SetContentPosition(m_ContentStart + (Local(eventData) - m_PointerStart));
            for (int axis = 0; axis < 2; axis++) { float n = GetNormalized(axis); if (n < 0 || n > 1) SetNormalized(Mathf.Clamp01(n), axis); }
        }
        public virtual void OnEndDrag(PointerEventData eventData) { m_Dragging = false; velocity = Vector2.zero; }
        public virtual void OnScroll(PointerEventData data) { }
    }

    public class InputField : Selectable, IUpdateSelectedHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler, ISubmitHandler, ICanvasElement
    {
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [SerializeField] protected string m_Text = "";
        [SerializeField] int m_CharacterLimit;
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        bool m_Focused;
        protected InputField() { }

        public int characterLimit { get => m_CharacterLimit; set { m_CharacterLimit = Math.Max(0, value); text = m_Text; } }
        public OnValidateInput onValidateInput { get; set; }
        public SubmitEvent onEndEdit { get => m_OnEndEdit; set => m_OnEndEdit = value; }
        public OnChangeEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

        // Set text is cut to the character limit; onValueChanged fires when it changed.
        public string text
        {
            get => m_Text;
            set
            {
                value = value ?? "";
                if (m_CharacterLimit > 0 && value.Length > m_CharacterLimit) value = value.Substring(0, m_CharacterLimit);
                if (m_Text == value) return;
                m_Text = value;
                m_OnValueChanged.Invoke(m_Text);
            }
        }
        // Typing (UIInput.Type) replaces the text one character at a time through the limit and onValidateInput ('\0' drops it);
        // the edit ends when the field loses the selection (onEndEdit).
        internal void TypeText(string typed)
        {
            text = "";
            foreach (var ch in typed ?? "")
            {
                if (m_CharacterLimit > 0 && m_Text.Length >= m_CharacterLimit) break;
                char c = onValidateInput != null ? onValidateInput(m_Text, m_Text.Length, ch) : ch;
                if (c != '\0') text = m_Text + c;
            }
        }
        internal void Activate() { if (IsActive() && IsInteractable()) m_Focused = true; }
        internal void Deactivate() { if (!m_Focused) return; m_Focused = false; m_OnEndEdit.Invoke(m_Text); }
        public override void OnSelect(BaseEventData eventData) => Activate();
        public override void OnDeselect(BaseEventData eventData) => Deactivate();
        public virtual void OnPointerClick(PointerEventData eventData) => Activate();
        public virtual void OnSubmit(BaseEventData eventData) => Activate();
        public virtual void OnUpdateSelected(BaseEventData eventData) { }
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
        protected override void OnDisable() { m_Focused = false; base.OnDisable(); }
    }

    // No option list is drawn: the chosen index is held, never below the first option.
    public class Dropdown : Selectable
    {
        [SerializeField] int m_Value;
        public int value { get => m_Value; set => m_Value = Math.Max(0, value); }
    }
}
