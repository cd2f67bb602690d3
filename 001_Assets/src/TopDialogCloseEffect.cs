/*
 * Loads the close-flash prefab and sets layer 12 on the instance and on the children that
 * GetComponentsInChildren finds. It then adds EffectOrderUtil and attaches the instance at the
 * parent's origin with unit scale. GetObject returns that instance.
 */
using UnityEngine;

public class TopDialogCloseEffect
{

    private const string path = "PFB_close_flash";
    private GameObject _obj;

    public TopDialogCloseEffect(Transform parent)
    {
        var userEffectPrb = JDResources.Load<GameObject>(path);
        GameObject userEffect = GameObject.Instantiate(userEffectPrb);
        userEffect.layer = 12;
        foreach (Transform item in userEffect.GetComponentsInChildren<Transform>())
        {
            item.gameObject.layer = userEffect.layer;
        }
        userEffect.AddComponent<EffectOrderUtil>();
        userEffect.transform.SetParent(parent);
        userEffect.transform.localPosition = Vector3.zero;
        userEffect.transform.localScale = Vector3.one;
        userEffect.SetActive(true);
        _obj = userEffect;
    }

    public GameObject GetObject()
    {
        return _obj;
    }
}
