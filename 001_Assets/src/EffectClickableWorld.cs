/*
 * Puts a click effect and an arrow into the 3D world under a parent, scaled down and on layer 22,
 * and keeps them registered until DestoryEffect. The constructor builds both objects, then OnScale
 * shrinks them and OnLayer moves them and their children to layer 22. DefaultCheck treats a
 * destroyed arrow or parent as stale and takes the entry off the list.
 */
using UnityEngine;

public class EffectClickableWorld : EffectManageable, IEffectLayer, IEffectScaleBuilding
{
    private GameObject _effect1;
    private GameObject _effect2;

    private static string path1 = "PFB_General_click";
    private static string path2 = "PFB_science_arrow";

    public EffectClickableWorld(Transform parent, int tag) : base(parent, tag)
    {
        GameObject r1 = JDResources.Load<GameObject>(path1);
        _effect1 = Object.Instantiate(r1);
        _effect1.transform.SetParent(parent);
        _effect1.transform.localPosition = Vector3.zero;
        // The click effect is turned 90 degrees about X, while the arrow floats 8 units up, tilted
        // 45 degrees on X and turned 90 degrees on Z.
        _effect1.transform.localRotation = Quaternion.Euler(new Vector3(90f, 0f, 0f));
        _effect1.SetActive(true);

        GameObject r2 = JDResources.Load<GameObject>(path2);
        _effect2 = Object.Instantiate(r2);
        _effect2.transform.SetParent(parent);
        _effect2.transform.localPosition = new Vector3(0f, 8f, 0f);
        _effect2.transform.localRotation = Quaternion.Euler(new Vector3(45f, 0f, 90f));
        _effect2.SetActive(true);

        OnScale();
        OnLayer(22);
    }

    public Vector3 OnScale()
    {
        _effect1.transform.localScale = Vector3.one * .1f;
        _effect2.transform.localScale = Vector3.one * .08f;

        // The returned 0.15 scale is not applied here; it is only handed back to whoever calls
        // OnScale.
        return Vector3.one * .15f;
    }

    public void OnLayer(int layer)
    {
        _effect1.layer = layer;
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

    public void DestoryEffect()
    {
        RemoveFromList();
        Object.Destroy(_effect1);
        Object.Destroy(_effect2);
    }

    public override bool DefaultCheck()
    {
        if (_effect2 == null || Parent == null)
        {
            RemoveFromList();
            return false;
        }
        return true;
    }

}
