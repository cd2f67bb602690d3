/*
 * Overlays a fixed prefab on a building under construction, renamed and left on layer 0, without
 * registering it anywhere. Its scale cancels the parent's world x scale. When the parent has a
 * MeshRenderer, the scale also grows with the smaller horizontal side of the mesh bounds.
 * ShowEffect and HideEffect toggle it with no parent check.
 */
using UnityEngine;

public class EffectUnderBuild : IEffectLayer, IEffectScaleBuilding, IEffectOnOff
{
    private GameObject _effect;
    private Transform _parent;
    private static string path = "PFB_building_clickable01";

    public EffectUnderBuild(Transform parent, string name)
    {
        _parent = parent;

        GameObject res = JDResources.Load<GameObject>(path);
        GameObject go = (GameObject)GameObject.Instantiate(res);
        _effect = go;

        go.name = name;
        // Applied before SetParent; the layer does not depend on the parent.
        OnLayer(0);

        go.transform.SetParent(parent);

        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));

        OnScale();

        go.SetActive(true);
    }

    public void OnLayer(int layer)
    {
        _effect.layer = layer;
        foreach (Transform tf in _effect.GetComponentsInChildren<Transform>())
        {
            tf.gameObject.layer = _effect.layer;
        }
    }

    /// <summary>
    /// For example, a lossy x of 2 gives 0.5 per axis. Mesh bounds of 40 on x and 30 on z then give
    /// min(20, 15) = 15, so the factor is 15/15 + 0.1 = 1.1 and the localScale is 0.55. Without a
    /// MeshRenderer, the localScale is just 0.5.
    /// </summary>
    public Vector3 OnScale()
    {
        Vector3 scale = Vector3.one;
        Vector3 parentScale = _parent.transform.lossyScale;
        float x = 1f / parentScale.x;
        scale.x = x;
        scale.y = x;
        scale.z = x;

        MeshRenderer renderer = _parent.GetComponent<MeshRenderer>();
        if (renderer != null)
        {
            Bounds bounds = renderer.bounds;
            // Bounds are in world units; multiplying by the inverse scale converts them to
            // parent-local units before taking the smaller horizontal extent.
            float parentSize = Mathf.Min(bounds.size.x * scale.x, renderer.bounds.size.z * scale.z);

            _effect.transform.localScale = scale * (parentSize / 15 + 0.1f);
        }
        else
        {
            _effect.transform.localScale = scale;
        }

        return scale;
    }

    public void ShowEffect()
    {
        _effect.SetActive(true);
    }

    public void HideEffect()
    {
        _effect.SetActive(false);
    }
}
