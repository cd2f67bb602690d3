/*
 * Creates one instance of a fixed prefab under the given parent and renames it. It moves the
 * instance and its active descendants onto layer 11 and attaches an EffectOrderUtil. The instance
 * is placed 1.35 units left of the parent's origin at unit scale.
 */
using UnityEngine;

public class DiamondBtnEffect : IEffectCanvas, IEffectLayer
{
    private const string path = "PFB_direct_point_03";
    private GameObject _effect;

    public DiamondBtnEffect(Transform parent, string name)
    {
        GameObject res = JDResources.Load<GameObject>(path);
        GameObject go = (GameObject)GameObject.Instantiate(res);
        _effect = go;

        go.name = name;
        OnLayer(11);
        OnCanvas();

        go.transform.SetParent(parent);

        go.transform.localPosition = new Vector3(-1.35f, 0, 0);
        go.transform.localScale = Vector3.one;

        go.SetActive(true);
    }

    public void OnLayer(int layer)
    {
        _effect.layer = layer;
        // GetComponentsInChildren also returns the root's own Transform, and it skips inactive
        // objects because includeInactive defaults to false.
        foreach (Transform tf in _effect.GetComponentsInChildren<Transform>())
        {
            tf.gameObject.layer = _effect.layer;
        }
    }

    public void OnCanvas()
    {
        _effect.AddComponent<EffectOrderUtil>();
    }
}
