/*
 * Spawns a one-shot unlock prefab at a parent's origin with a fixed tilt and moves it onto layer
 * 10. It sizes the prefab against the parent's scale and schedules its destruction one second
 * later. Nothing else holds the instance, so the scheduled destroy is its only cleanup.
 */
using UnityEngine;

public class EffectBuildingUnlock : IEffectAutoDestory, IEffectLayer, IEffectScaleBuilding
{
    private const string path = "PFB_button_unlock_03";
    private GameObject _effect;
    private Transform _parent;

    public EffectBuildingUnlock(Transform parent)
    {
        _parent = parent;

        GameObject res = JDResources.Load<GameObject>(path);
        GameObject go = (GameObject)GameObject.Instantiate(res);
        _effect = go;

        OnLayer(10);

        go.transform.SetParent(parent);

        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.Euler(new Vector3(35, 145, 0));

        OnScale();

        go.SetActive(true);

        AutoDestory(1f);
    }

    /// <summary>
    /// Reads the parent's localScale rather than its lossyScale, so ancestor scaling is not
    /// cancelled. For example, a parent local x of 4 gives 0.25 per axis and a localScale of
    /// 0.0225.
    /// </summary>
    public Vector3 OnScale()
    {
        Vector3 scale = Vector3.one;
        Vector3 parentScale = _parent.transform.localScale;
        float x = 1f / parentScale.x;
        scale.x = x;
        scale.y = x;
        scale.z = x;

        _effect.transform.localScale = scale * 0.09f;

        return scale;
    }

    public void OnLayer(int layer)
    {
        _effect.layer = layer;
        foreach (Transform tf in _effect.GetComponentsInChildren<Transform>())
        {
            tf.gameObject.layer = _effect.layer;
        }
    }

    public void AutoDestory(float delay)
    {
        _Scheduler.Instance.PerformWithDelay(delay, delegate
        {
            // Unity's overloaded == treats an already destroyed object as null, so a second
            // destroy is skipped.
            if (_effect != null)
                GameObject.Destroy(_effect);
        });
    }
}
