/*
 * Builds a two-part hint on a canvas button: a click marker at the parent's origin and an arrow
 * 100 units below it. The base constructor registers the hint with EffectManager under the icon
 * tag. Both parts get an EffectOrderUtil and layer 11. Show and hide toggle both parts only while
 * the parent Transform still exists.
 */
using UnityEngine;

public class EffectCityMenuBtnClickable : EffectManageable, IEffectLayer, IEffectOnOff, IEffectCanvas
{
    private GameObject _effect1;
    private GameObject _effect2;
    private static string path1 = "PFB_General_click";
    private static string path2 = "PFB_science_arrow";

    public EffectCityMenuBtnClickable(Transform parent, int iconTag)
        : base(parent, iconTag)
    {
        Parent = parent;

        GameObject res = JDResources.Load<GameObject>(path1);
        GameObject go = (GameObject)GameObject.Instantiate(res);
        _effect1 = go;

        _effect1.transform.SetParent(parent);

        _effect1.transform.localPosition = Vector3.zero;
        _effect1.transform.localScale = Vector3.one;
        _effect1.SetActive(true);

        res = JDResources.Load<GameObject>(path2);
        go = (GameObject)GameObject.Instantiate(res);
        _effect2 = go;

        _effect2.transform.SetParent(parent);

        _effect2.transform.localPosition = new Vector3(0, -100f, 0);
        // A -90° turn about z, combined with the 100-unit downward offset, places the arrow below
        // the marker.
        _effect2.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -90));
        _effect2.transform.localScale = Vector3.one;

        _effect2.SetActive(true);

        // Runs after both instances exist, because OnCanvas and OnLayer dereference both fields.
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

    public void OnCanvas()
    {
        _effect1.AddComponent<EffectOrderUtil>();
        _effect2.AddComponent<EffectOrderUtil>();
    }

    /// <summary>
    /// A destroyed parent makes this a no-op and unregisters the effect, as in the main menu variant.
    /// </summary>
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
