/*
 * Attaches a click marker and an arrow to a 3D building without registering them with any manager.
 * The parts are tilted to follow the parent's world rotation and scaled to cancel its world scale.
 * When the building has a BoxCollider, they are raised to half its height, with the arrow 10 units
 * above the marker. ShowEffect and HideEffect toggle both parts with no parent check.
 */
using UnityEngine;

public class EffectClickableBuilding : IEffectLayer, IEffectOnOff, IEffectScaleBuilding
{
    private GameObject _effect1;
    private GameObject _effect2;
    private Transform _parent;
    private static string path1 = "PFB_General_click";
    private static string path2 = "PFB_science_arrow";

    public EffectClickableBuilding(Transform parent)
    {
        _parent = parent;

        GameObject res = JDResources.Load<GameObject>(path1);
        GameObject go = (GameObject)GameObject.Instantiate(res);
        _effect1 = go;

        _effect1.transform.SetParent(parent);

        _effect1.transform.localPosition = Vector3.zero;
        // Adds the parent's world Euler angles to a fixed (35, -35, 0) and assigns the sum as a
        // local rotation.
        _effect1.transform.localRotation = Quaternion.Euler(new Vector3(35, 0 - 35, 0) + parent.rotation.eulerAngles);

        _effect1.SetActive(true);

        res = JDResources.Load<GameObject>(path2);
        go = (GameObject)GameObject.Instantiate(res);
        _effect2 = go;

        _effect2.transform.SetParent(parent);

        _effect2.transform.localPosition = Vector3.zero;
        // Same tilt as the marker plus 90° about z for the arrow.
        _effect2.transform.localRotation = Quaternion.Euler(new Vector3(35, 0 - 35, 90) + parent.rotation.eulerAngles);

        _effect2.SetActive(true);

        // Must run before the height step, which uses the returned inverse scale.
        Vector3 scale = OnScale();
        //Building height
        BoxCollider boxCollider = parent.GetComponent<BoxCollider>();
        float effectHeight;
        // Without a BoxCollider, both parts stay at the parent's origin.
        if (boxCollider != null)
        {
            effectHeight = boxCollider.bounds.size.y;
            // Collider bounds are in world units, and multiplying by the inverse x scale converts
            // them to local units. For example, a height of 20 with a lossy x of 2 puts the marker
            // at y = 5 and the arrow at (10 + 10) × 0.5 = 10.
            _effect1.transform.localPosition = new Vector3(0f, effectHeight / 2 * scale.y, 0f);
            _effect2.transform.localPosition = new Vector3(0f, (effectHeight / 2 + 10) * scale.y, 0f);
        }

        OnLayer(10);
    }

    public Vector3 OnScale()
    {
        Vector3 scale = Vector3.one;
        Vector3 parentScale = _parent.transform.lossyScale;
        float x = 1f / parentScale.x;
        scale.x = x;
        scale.y = x;
        scale.z = x;

        _effect1.transform.localScale = scale * 0.07f;
        _effect2.transform.localScale = scale * 0.07f;

        return scale;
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

    public void ShowEffect()
    {
        _effect1.SetActive(true);
        _effect2.SetActive(true);
    }

    public void HideEffect()
    {
        _effect1.SetActive(false);
        _effect2.SetActive(false);
    }
}
