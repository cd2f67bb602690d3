/*
 * Puts a click marker over a dialog control on layer 12 and registers it with EffectManager. When
 * the parent has a Button, the first click after construction runs a stored callback at most once.
 * DestoryEffect unregisters the marker and destroys its instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class EffectDialogClickable : EffectManageable, IEffectLayer, IEffectCanvas
{
    private GameObject _effect1;
    private static string path1 = "PFB_General_click";
    private System.Action _onClicked;

    public EffectDialogClickable(Transform parent, int iconTag)
        : base(parent, iconTag)
    {
        GameObject res = JDResources.Load<GameObject>(path1);
        GameObject go = (GameObject)GameObject.Instantiate(res);
        _effect1 = go;

        _effect1.transform.SetParent(parent);

        _effect1.transform.localPosition = Vector3.zero;
        _effect1.transform.localScale = Vector3.one;

        _effect1.SetActive(true);

        OnCanvas();
        OnLayer(12);


        Button btn = Parent.gameObject.GetComponent<Button>();
        if (btn != null)
        {
            // Removing before adding keeps at most one subscription of this instance's handler.
            btn.onClick.RemoveListener(OnClick);
            btn.onClick.AddListener(OnClick);
        }
    }

    public void OnLayer(int layer)
    {
        _effect1.layer = layer;
        foreach (Transform tf in _effect1.GetComponentsInChildren<Transform>())
        {
            tf.gameObject.layer = _effect1.layer;
        }
    }

    /// <summary>
    /// Overrides the constructor's zero position; it can be called at any time after construction.
    /// </summary>
    public void CoverPosition(Vector3 pos)
    {
        _effect1.transform.localPosition = pos;
    }

    public void CoverScale(Vector3 scale)
    {
        _effect1.transform.localScale = scale;
    }

    /// <summary>
    /// The handler unsubscribes itself, so it fires only once. The callback is cleared after it
    /// runs, so a callback set after the first click is never invoked.
    /// </summary>
    void OnClick()
    {
        Button btn = Parent.gameObject.GetComponent<Button>();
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
    }

    public void DestoryEffect()
    {
        RemoveFromList();
        GameObject.Destroy(_effect1);
    }

}
