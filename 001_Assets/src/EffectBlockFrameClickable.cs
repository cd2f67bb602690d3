/*
 * Places a click-marker prefab at a caller-given local position under a parent and registers it
 * with EffectManager through the base constructor. The marker's scale counteracts the parent's
 * world scale so it keeps a constant world size, and DestoryEffect unregisters and destroys it.
 */
using UnityEngine;

public class EffectBlockFrameClickable : EffectManageable, IEffectLayer
{
    private GameObject _effect1;
    private Transform _parent;
    private static string path1 = "PFB_General_click";

    public EffectBlockFrameClickable(Transform parent, Vector3 localPos , int iconTag)
        : base(parent, iconTag)
    {
        _parent = parent;

        GameObject res = JDResources.Load<GameObject>(path1);
        GameObject go = (GameObject)GameObject.Instantiate(res);
        _effect1 = go;

        _effect1.transform.SetParent(parent);

        _effect1.transform.localPosition = localPos;
        // Fixed tilt of 35° about x and 145° about y, relative to the parent.
        _effect1.transform.localRotation = Quaternion.Euler(new Vector3(35, 145, 0));

        _effect1.SetActive(true);

        OnScale();
        OnLayer(10);
    }

    /// <summary>
    /// Inverts only the parent's world x scale and applies it to all three axes. For example, a
    /// lossy x of 2 gives 0.5 per axis and a localScale of 0.035. An x of 0 yields infinity rather
    /// than an exception. The returned vector is the inverse before the 0.07 factor.
    /// </summary>
    public Vector3 OnScale()
    {
        Vector3 scale = Vector3.one;
        Vector3 parentScale = _parent.transform.lossyScale;
        float x = 1f / parentScale.x;
        scale.x = x;
        scale.y = x;
        scale.z = x;
        _effect1.transform.localScale = scale * 0.07f;

        return scale;
    }

    public void OnLayer(int layer)
    {
        _effect1.layer = layer;
        foreach (Transform tf in _effect1.GetComponentsInChildren<Transform>())
        {
            tf.gameObject.layer = _effect1.layer;
        }
    }

    public void DestoryEffect()
    {
        // Unregistering first keeps EffectManager from holding an entry whose object has been
        // destroyed.
        RemoveFromList();
        GameObject.Destroy(_effect1);
    }
}
