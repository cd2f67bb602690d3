/*
 * Adds a pointer prefab to a UI parent on a caller-chosen layer and registers it with
 * EffectManager. When the parent has a Button, showing the pointer also arms a one-shot click
 * handler that runs the callback from SetClickCallback. DefaultCheck guards show and hide against
 * a destroyed parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class RectBarBtnEffect : EffectManageable, IEffectOnOff, IEffectLayer, IEffectCanvas
{
    private const string _path = "PFB_direct_point_02";
    private GameObject _effect;
    private System.Action _onClicked;

    public RectBarBtnEffect(Transform parent, int layer, int iconTag) : base(parent, iconTag)
    {
        GameObject res = JDResources.Load<GameObject>(_path);
        _effect = (GameObject)GameObject.Instantiate(res);

        OnLayer(layer);
        OnCanvas();

        _effect.transform.SetParent(parent);

        _effect.transform.localPosition = Vector3.zero;
        _effect.transform.localScale = Vector3.one;
        // Showing here subscribes the click handler, so a callback set later still fires; the
        // handler reads the field at click time.
        ShowEffect();
    }

    public void OnLayer(int layer)
    {
        _effect.layer = layer;
        foreach (Transform tf in _effect.GetComponentsInChildren<Transform>())
        {
            tf.gameObject.layer = _effect.layer;
        }
    }

    public void OnCanvas()
    {
        _effect.AddComponent<EffectOrderUtil>();
    }

    public void ShowEffect()
    {
        if (!DefaultCheck())
            return;

        _effect.SetActive(true);

        Button btn = Parent.gameObject.GetComponent<Button>();
        if (btn != null)
        {
            // Removing before adding lets repeated ShowEffect calls keep a single subscription.
            btn.onClick.RemoveListener(OnClick);
            btn.onClick.AddListener(OnClick);
        }
    }

    void OnClick()
    {
        Button btn = Parent.gameObject.GetComponent<Button>();
        // Unsubscribes itself, so each ShowEffect arms at most one click.
        btn.onClick.RemoveListener(OnClick);

        if (_onClicked != null)
        {
            _onClicked();
            // Cleared after use, so a later click needs both a new callback and another
            // ShowEffect.
            _onClicked = null;
        }
    }

    public void HideEffect()
    {
        // Hiding leaves any click subscription in place.
        if (!DefaultCheck())
            return;

        _effect.SetActive(false);
    }

    public void SetClickCallback(System.Action onClicked)
    {
        _onClicked = onClicked;
    }
}
