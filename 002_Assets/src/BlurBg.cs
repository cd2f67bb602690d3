/*
 * While active, shows the blur effect's buffer as background and frees it on disable; SetVisible
 * drives both by toggling the object.
 */
using UnityEngine;
using UnityEngine.UI;


///<summary>
///模糊背景
///</summary>
public class BlurBg : MonoBehaviour
{
    [SerializeField] private BlurEffect _blurEffect;

    [SerializeField] private RawImage _bgRawImage;

    public void SetVisible(bool visible)
    {
        gameObject.SetActive(visible);
    }


    private void OnEnable()
    {
        _bgRawImage.texture = _blurEffect.GetBufferAsBg();
    }

    private void OnDisable()
    {
        _blurEffect.ClearUsedBuffer();
    }
}
