/*
 * Plays a one-shot unlock prefab on a UI parent. It sets layer 11 and an EffectOrderUtil before
 * parenting, places the prefab at the origin with unit scale, and schedules its destruction after
 * 0.8 seconds. Nothing else keeps a reference, so the scheduled destroy is its only cleanup.
 */
using UnityEngine;

public class MainMenuBtnUnlockEffect : IEffectAutoDestory, IEffectCanvas, IEffectLayer
{
    private const string path = "PFB_button_unlock_01";
    private GameObject _effect;

    public MainMenuBtnUnlockEffect(Transform parent)
    {
        GameObject res = JDResources.Load<GameObject>(path);
        GameObject go = (GameObject)GameObject.Instantiate(res);
        _effect = go;

        OnLayer(11);
        OnCanvas();

        go.transform.SetParent(parent);

        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;

        go.SetActive(true);

        AutoDestory(0.8f);
    }

    public void OnLayer(int layer)
    {
        _effect.layer = layer;
        foreach (Transform tf in _effect.GetComponentsInChildren<Transform>())
        {
            tf.gameObject.layer = _effect.layer;
        }
    }

    public void OnCanvas()
    {
        _effect.AddComponent<EffectOrderUtil>();
    }

    public void AutoDestory(float delay)
    {
        // Unity's overloaded == treats an already destroyed instance as null, so it is not
        // destroyed twice.
        _Scheduler.Instance.PerformWithDelay(delay, delegate
        {
            if (_effect != null)
                GameObject.Destroy(_effect);
        });
    }
}
