/*
 * Puts a single click effect on an equipment slot UI element, sorted by EffectOrderUtil and moved
 * to layer 12 with its children, until DestoryEffect unregisters and destroys it.
 */
using UnityEngine;

public class EffectEquipSlot : EffectManageable, IEffectLayer, IEffectCanvas
{
    private readonly GameObject _effect1;

    private static string path1 = "PFB_General_click";

    public EffectEquipSlot(Transform parent, int iconTag) : base(parent, iconTag)
    {
        GameObject r1 = JDResources.Load<GameObject>(path1);
        _effect1 = Object.Instantiate(r1);
        // Passing false keeps the prefab's local values relative to the parent rather than
        // preserving its world position. The next lines then reset position and scale anyway.
        _effect1.transform.SetParent(parent, false);
        _effect1.transform.localPosition = Vector3.zero;
        _effect1.transform.localScale = Vector3.one;
        _effect1.SetActive(true);

        OnCanvas();
        OnLayer(12);
    }

    public void OnLayer(int layer)
    {
        _effect1.layer = layer;
        foreach (Transform child in _effect1.GetComponentsInChildren<Transform>())
        {
            child.gameObject.layer = _effect1.layer;
        }
    }

    public void OnCanvas()
    {
        _effect1.AddComponent<EffectOrderUtil>();
    }

    public void DestoryEffect()
    {
        RemoveFromList();
        Object.Destroy(_effect1);
    }
}
