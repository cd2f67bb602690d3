/*
 * Highlights a square UI element with a one-off play effect that hands over to a looping effect,
 * and fires a one-time click callback through the element's Button. Both effects are scaled
 * uniformly from the parent's RectTransform width and given EffectOrderUtil and layer 12. With
 * showRotation true, a DelayDestroy on the play effect receives a 0.74 s delay and an action that
 * activates the loop. With showRotation false, the play effect is never created and the loop shows
 * immediately. ExposedUI creates and destroys these per button under a fixed tag.
 */
using UnityEngine;

public class EffectDialogClickableSquare : EffectManageable, IEffectCanvas
{
    private GameObject _effect1;
    private GameObject _effect2;

    private static string path1 = "PFB_general_guide_play a";
    private static string path2 = "PFB_general_guide_loop";

    System.Action<int> _onClicked = null;
    int _param;
    
    public EffectDialogClickableSquare(Transform parent, int iconTag, bool showRotation = true) : base(parent, iconTag)
    {
        var rect = parent.GetComponent<RectTransform>();
        var scale = 1f;
        if (rect != null)
        {
            // Width alone sets a uniform scale against a 74-unit base: a 148-wide button gives 2
            // and a 37-wide one gives 0.5. Height is ignored.
            scale = rect.rect.width / 74f;
        }
        if (showRotation)
        {
            GameObject r1 = JDResources.Load<GameObject>(path1);

            _effect1 = Object.Instantiate(r1);
            _effect1.transform.SetParent(parent);
            _effect1.transform.localPosition = Vector3.zero;
            _effect1.transform.localScale = Vector3.one * scale;
            _effect1.SetActive(true);
        }
        GameObject r2 = JDResources.Load<GameObject>(path2);
        _effect2 = Object.Instantiate(r2);
        _effect2.transform.SetParent(parent);
        _effect2.transform.localPosition = Vector3.zero;
        _effect2.transform.localScale = Vector3.one * scale;
        // Hidden while the play effect runs; it is the only visible piece when showRotation is
        // false.
        _effect2.SetActive(!showRotation);

        OnCanvas();
        OnLayer(12);

        var btn = Parent.gameObject.GetComponent<UnityEngine.UI.Button>();
        if (btn != null)
        {
            btn.onClick.RemoveListener(OnClick);
            btn.onClick.AddListener(OnClick);
        }

        if (_effect1 != null)
        {
            DelayDestroy g = _effect1.AddComponent<DelayDestroy>();
            float delay = .74f;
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
        if(_effect1 != null)
        {
            _effect1.transform.localScale = scale;
        }
        _effect2.transform.localScale = scale;
    }

    void OnClick()
    {
        // Runs only after the constructor hooked it to the Button. It unhooks itself, then calls
        // the callback once with the stored parameter and drops it.
        var btn = Parent.gameObject.GetComponent<UnityEngine.UI.Button>();
        btn.onClick.RemoveListener(OnClick);
        if (_onClicked != null)
        {
            _onClicked(_param);
            _onClicked = null;
        }
    }

    public void SetClickCallback(System.Action<int> onClicked, int param = 0)
    {
        // Replaces any earlier callback. The parameter, 0 by default, is handed back unchanged
        // when the click fires.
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

        // _effect1 is absent when the element was built with showRotation false.
        if (_effect1 != null) Object.Destroy(_effect1);
        Object.Destroy(_effect2);
    }
}
