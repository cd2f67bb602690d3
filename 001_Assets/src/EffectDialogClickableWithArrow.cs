/*
 * Marks a UI button with a click effect and an arrow 100 units above it, and fires a one-time
 * parameterless callback when the Button is clicked. The constructor builds both effects on layer
 * 12 with EffectOrderUtil, then hooks OnClick onto the parent's Button if one is present. Callers
 * can reposition, rescale or rotate the pieces through the Cover methods and reach the arrow
 * through Arrow.
 */
using UnityEngine;

public class EffectDialogClickableWithArrow : EffectManageable, IEffectLayer, IEffectCanvas
{
    private GameObject _effect1;
    private GameObject _effect2;

    private static string path1 = "PFB_General_click";
    private static string path2 = "PFB_science_arrow";

    System.Action _onClicked = null;

    /// <summary>
    /// Exposes the arrow's transform so callers can adjust it directly.
    /// </summary>
    public Transform Arrow { get { return _effect2.transform; } }

    public EffectDialogClickableWithArrow(Transform parent, int iconTag) : base(parent, iconTag)
    {
        GameObject r1 = JDResources.Load<GameObject>(path1);

        _effect1 = Object.Instantiate(r1);
        _effect1.transform.SetParent(parent);
        _effect1.transform.localPosition = Vector3.zero;
        _effect1.transform.localScale = Vector3.one;
        _effect1.SetActive(true);

        GameObject r2 = JDResources.Load<GameObject>(path2);
        _effect2 = Object.Instantiate(r2);
        _effect2.transform.SetParent(parent);
        _effect2.transform.localScale = Vector3.one;
        _effect2.transform.localPosition = new Vector3(0f, 100f, 0f);
        _effect2.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 90f));
        _effect2.SetActive(true);

        OnCanvas();
        OnLayer(12);

        var btn = Parent.gameObject.GetComponent<UnityEngine.UI.Button>();
        if (btn != null)
        {
            btn.onClick.RemoveListener(OnClick);
            btn.onClick.AddListener(OnClick);
        }
    }

    public void OnLayer(int layer)
    {
        {
            _effect1.layer = layer;
            foreach (Transform child in _effect1.GetComponentsInChildren<Transform>())
            {
                child.gameObject.layer = _effect1.layer;
            }
        }
        {
            _effect2.layer = layer;
            foreach (Transform child in _effect2.GetComponentsInChildren<Transform>())
            {
                child.gameObject.layer = _effect2.layer;
            }
        }
    }

    public void CoverPosition(Vector3 pos)
    {
        // Moves only the click effect; the arrow keeps its own offset.
        _effect1.transform.localPosition = pos;
    }

    public void CoverScale(Vector3 scale)
    {
        // Applies one scale to both pieces. The arrow's 100-unit offset is not scaled, because the
        // two are siblings under the parent.
        _effect1.transform.localScale = scale;
        _effect2.transform.localScale = scale;
    }

    public void CoverRotation(Vector3 rotation)
    {
        // Replaces the arrow's default 90-degree Z rotation entirely; the click effect is not
        // rotated.
        _effect2.transform.localRotation = Quaternion.Euler(rotation);
    }

    void OnClick()
    {
        var btn = Parent.gameObject.GetComponent<UnityEngine.UI.Button>();
        // Because the handler unhooks itself, the callback fires at most once per effect instance.
        btn.onClick.RemoveListener(OnClick);
        if (_onClicked != null)
        {
            _onClicked();
            _onClicked = null;
        }
    }

    public void SetClickCallback(System.Action onClicked)
    {
        _onClicked = onClicked;
    }

    public void OnCanvas()
    {
        _effect1.AddComponent<EffectOrderUtil>();
        _effect2.AddComponent<EffectOrderUtil>();
    }

    public void DestoryEffect()
    {
        RemoveFromList();
        Object.Destroy(_effect1);
        Object.Destroy(_effect2);
    }
}
