/*
 * Puts a click highlight and a rotated arrow prefab under a UI parent and lets callers switch them
 * on and off together. The constructor loads and instantiates both prefabs and places them, then
 * calls OnCanvas and OnLayer so both carry an EffectOrderUtil and sit on layer 11. ShowEffect and
 * HideEffect later toggle both objects, but only while DefaultCheck returns true.
 */
using UnityEngine;

public class EffectCityMenuClickableWithoutArrow : EffectManageable, IEffectLayer, IEffectOnOff, IEffectCanvas
{
    private GameObject _effect1;
    private GameObject _effect2;

    private static string path1 = "PFB_General_click";
    private static string path2 = "PFB_science_arrow";

    public EffectCityMenuClickableWithoutArrow(Transform parent, int iconTag) : base(parent, iconTag)
    {
        Parent = parent;

        GameObject r1 = JDResources.Load<GameObject>(path1);

        _effect1 = Object.Instantiate(r1);
        _effect1.transform.SetParent(parent);
        _effect1.transform.localPosition = Vector3.zero;
        _effect1.transform.localScale = Vector3.one;
        _effect1.SetActive(true);

        GameObject r2 = JDResources.Load<GameObject>(path2);
        _effect2 = Object.Instantiate(r2);
        _effect2.transform.SetParent(parent);
        // The arrow sits 100 units above the parent's origin and is turned 90 degrees about Z,
        // while the click effect stays centred and unrotated.
        _effect2.transform.localPosition = new Vector3(0f, 100f, 0f);
        _effect2.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 90f));
        _effect2.transform.localScale = Vector3.one;
        _effect2.SetActive(true);

        OnCanvas();
        OnLayer(11);
    }

    public void OnLayer(int layer)
    {
        _effect1.layer = layer;
        // GetComponentsInChildren includes the root's own Transform, so the root is set again here
        // along with each descendant. Inactive children are skipped because includeInactive is not
        // passed.
        foreach (Transform child in _effect1.GetComponentsInChildren<Transform>())
        {
            child.gameObject.layer = _effect1.layer;
        }
        _effect2.layer = layer;
        foreach (Transform child in _effect2.GetComponentsInChildren<Transform>())
        {
            child.gameObject.layer = _effect2.layer;
        }
    }

    public void OnCanvas()
    {
        _effect1.AddComponent<EffectOrderUtil>();
        _effect2.AddComponent<EffectOrderUtil>();
    }

    public void ShowEffect()
    {
        if (!DefaultCheck())
        {
            return;
        }
        _effect1.SetActive(true);
        _effect2.SetActive(true);
    }

    public void HideEffect()
    {
        if (!DefaultCheck())
        {
            return;
        }
        _effect1.SetActive(false);
        _effect2.SetActive(false);
    }
}
