/*
 * Defines two registered button hints that differ only in layout. Each pairs a click marker at the
 * parent's origin with an arrow above it rotated 90° about z. The base constructor registers each
 * hint with EffectManager under its icon tag. Construction gives both parts an EffectOrderUtil and
 * layer 11. Show and hide first run DefaultCheck, so a destroyed parent makes them no-ops and
 * unregisters the hint.
 */
using UnityEngine;

/// <summary>
/// Marker at unit scale, arrow 110 units above the origin.
/// </summary>
public class EffectSpaceBaseBtnClickable : EffectManageable, IEffectLayer, IEffectOnOff, IEffectCanvas
{
    private GameObject _effect1;
    private GameObject _effect2;
    private static string path1 = "PFB_General_click";
    private static string path2 = "PFB_science_arrow";

    public EffectSpaceBaseBtnClickable(Transform parent, int iconTag):base(parent, iconTag)
    {
        Parent = parent;

        GameObject res = JDResources.Load<GameObject>(path1);
        GameObject go = (GameObject)GameObject.Instantiate(res);
        _effect1 = go;

        _effect1.transform.SetParent(parent);

        _effect1.transform.localPosition = Vector3.zero;
        _effect1.transform.localScale = Vector3.one;
        _effect1.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));

        _effect1.SetActive(true);

        res = JDResources.Load<GameObject>(path2);
        go = (GameObject)GameObject.Instantiate(res);
        _effect2 = go;

        _effect2.transform.SetParent(parent);

        // The 110-unit offset sits 10 units higher than in EffectMainMenuBtnClickable.
        _effect2.transform.localPosition = new Vector3(0, 110f, 0);
        _effect2.transform.localScale = Vector3.one;
        _effect2.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90f));

        _effect2.SetActive(true);

        // Runs only after both instances exist, because OnCanvas and OnLayer touch both fields.
        OnCanvas();
        OnLayer(11);
    }

    /// <summary>
    /// Each part needs its own loop, because the two instances are separate hierarchies under the
    /// same parent.
    /// </summary>
    public void OnLayer(int layer)
    {
        _effect1.layer = layer;
        foreach (Transform tf in _effect1.GetComponentsInChildren<Transform>())
        {
            tf.gameObject.layer = _effect1.layer;
        }

        _effect2.layer = layer;
        foreach (Transform tf in _effect2.GetComponentsInChildren<Transform>())
        {
            tf.gameObject.layer = _effect2.layer;
        }
    }

    public void OnCanvas()
    {
        _effect1.AddComponent<EffectOrderUtil>();
        _effect2.AddComponent<EffectOrderUtil>();
    }

    public void ShowEffect()
    {
        // Checks the parent before touching either instance, so a destroyed parent also drops the
        // hint from EffectManager.
        if (!DefaultCheck())
            return;

        _effect1.SetActive(true);
        _effect2.SetActive(true);
    }

    public void HideEffect()
    {
        if (!DefaultCheck())
            return;

        _effect1.SetActive(false);
        _effect2.SetActive(false);
    }
}




/// <summary>
/// Marker shrunk to 0.8 scale, arrow 100 units above the origin.
/// </summary>
public class EffectMainMenuBtnClickable : EffectManageable, IEffectLayer, IEffectOnOff, IEffectCanvas
{
    private GameObject _effect1;
    private GameObject _effect2;
    private static string path1 = "PFB_General_click";
    private static string path2 = "PFB_science_arrow";

    public EffectMainMenuBtnClickable(Transform parent, int iconTag)
        : base(parent, iconTag)
    {
        Parent = parent;

        GameObject res = JDResources.Load<GameObject>(path1);
        GameObject go = (GameObject)GameObject.Instantiate(res);
        _effect1 = go;

        _effect1.transform.SetParent(parent);

        _effect1.transform.localPosition = Vector3.zero;
        // The 0.8 factor applies only to the marker; the arrow stays at unit scale.
        _effect1.transform.localScale = Vector3.one * 0.8f;
        _effect1.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));

        _effect1.SetActive(true);

        res = JDResources.Load<GameObject>(path2);
        go = (GameObject)GameObject.Instantiate(res);
        _effect2 = go;

        _effect2.transform.SetParent(parent);

        // Arrow offset straight up in the parent's local space; the 90° z rotation points it
        // toward the marker.
        _effect2.transform.localPosition = new Vector3(0, 100f, 0);
        _effect2.transform.localScale = Vector3.one;
        _effect2.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90f));

        _effect2.SetActive(true);

        OnCanvas();
        OnLayer(11);
    }

    public void OnLayer(int layer)
    {
        _effect1.layer = layer;
        foreach (Transform tf in _effect1.GetComponentsInChildren<Transform>())
        {
            tf.gameObject.layer = _effect1.layer;
        }

        _effect2.layer = layer;
        foreach (Transform tf in _effect2.GetComponentsInChildren<Transform>())
        {
            tf.gameObject.layer = _effect2.layer;
        }
    }

    /// <summary>
    /// Each call adds another EffectOrderUtil, so calling it again after construction stacks
    /// components.
    /// </summary>
    public void OnCanvas()
    {
        _effect1.AddComponent<EffectOrderUtil>();
        _effect2.AddComponent<EffectOrderUtil>();
    }

    public void ShowEffect()
    {
        if (!DefaultCheck())
            return;

        _effect1.SetActive(true);
        _effect2.SetActive(true);
    }

    public void HideEffect()
    {
        // A missing parent makes this a no-op and removes the hint from EffectManager.
        if (!DefaultCheck())
            return;

        _effect1.SetActive(false);
        _effect2.SetActive(false);
    }
}
