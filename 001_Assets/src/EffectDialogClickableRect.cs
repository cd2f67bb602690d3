/*
 * Frames a rectangular UI element with a one-off play effect followed by a looping effect, and
 * reports a single click on the element's Button. The constructor sizes both effects to the
 * parent's RectTransform and registers OnClick on the Button if there is one. When showRotation is
 * true, it shows the play effect first and gives a DelayDestroy component on it a 0.85 s delay and
 * an action that turns the loop on. With showRotation false, only the loop exists and it is shown
 * at once, so each method that touches _effect1 null-checks it.
 */
using UnityEngine;

public class EffectDialogClickableRect : EffectManageable, IEffectCanvas
{
    private GameObject _effect1;
    private GameObject _effect2;

    private static string path1 = "PFB_general_guide_play a_2";
    private static string path2 = "PFB_general_guide_loop_2";

    System.Action<int> _onClicked = null;
    int _param;

    public EffectDialogClickableRect(Transform parent, int iconTag, bool showRotation = true) : base(parent, iconTag)
    {
        var rect = parent.GetComponent<RectTransform>();
        float scaleX = 1f;
        float scaleY = 1f;
        if (rect != null)
        {
            // Scale is measured against a 208 by 74 base rectangle: a 416 by 37 rect gives scaleX
            // 2 and scaleY 0.5. Without a RectTransform, both stay 1.
            scaleX = rect.rect.width / 208f;
            scaleY = rect.rect.height / 74f;
        }
        if (showRotation)
        {
            GameObject r1 = JDResources.Load<GameObject>(path1);
            _effect1 = Object.Instantiate(r1);
            _effect1.transform.SetParent(parent);
            _effect1.transform.localPosition = Vector3.zero;
            _effect1.transform.localScale = new Vector3(scaleX, scaleY, 1f);
            _effect1.SetActive(true);
        }
        GameObject r2 = JDResources.Load<GameObject>(path2);
        _effect2 = Object.Instantiate(r2);
        _effect2.transform.SetParent(parent);
        _effect2.transform.localPosition = Vector3.zero;
        _effect2.transform.localScale = new Vector3(scaleX, scaleY, 1f);
        // Active only when there is no play effect; otherwise it waits for the delayed action
        // below.
        _effect2.SetActive(!showRotation);

        OnCanvas();
        OnLayer(12);

        var btn = Parent.gameObject.GetComponent<UnityEngine.UI.Button>();
        if (btn != null)
        {
            // Removing before adding keeps this instance's handler registered at most once on the
            // Button.
            btn.onClick.RemoveListener(OnClick);
            btn.onClick.AddListener(OnClick);
        }

        if (_effect1 != null)
        {
            DelayDestroy g = _effect1.AddComponent<DelayDestroy>();
            float delay = .85f;
            global::System.Action action = delegate ()
            {
                _effect2.SetActive(true);
            };
            g.SetDelay(delay, action);
        }
    }

    public void OnLayer(int layer)
    {
        if (_effect1 != null)
        {
            _effect1.layer = layer;
            foreach (var t in _effect1.GetComponentsInChildren<Transform>())
            {
                t.gameObject.layer = _effect1.layer;
            }
        }
        _effect2.layer = layer;
        foreach (var t in _effect2.GetComponentsInChildren<Transform>())
        {
            t.gameObject.layer = _effect2.layer;
        }
    }

    public void CoverPosition(Vector3 pos)
    {
        if (_effect1 != null)
        {
            _effect1.transform.localPosition = pos;
        }
        _effect2.transform.localPosition = pos;
    }

    public void CoverScale(Vector3 scale)
    {
        if (_effect1 != null)
        {
            _effect1.transform.localScale = scale;
        }
        _effect2.transform.localScale = scale;
    }

    void OnClick()
    {
        var btn = Parent.gameObject.GetComponent<UnityEngine.UI.Button>();
        // The handler unhooks itself on the first click, so the callback set through
        // SetClickCallback fires at most once. With no callback set, the click only unhooks.
        btn.onClick.RemoveListener(OnClick);
        if (_onClicked != null)
        {
            _onClicked(_param);
            _onClicked = null;
        }
    }

    public void SetClickCallback(System.Action<int> onClicked, int param = 0)
    {
        _onClicked = onClicked;
        _param = param;
    }

    public void OnCanvas()
    {
        if (_effect1 != null)
        {
            _effect1.AddComponent<EffectOrderUtil>();
        }
        _effect2.AddComponent<EffectOrderUtil>();
    }

    public void DestroyEffect()
    {
        RemoveFromList();

        if (_effect1 != null) Object.Destroy(_effect1);
        Object.Destroy(_effect2);
    }
}
