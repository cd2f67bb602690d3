/*
 * Switches the wormhole objects used when warping a base. Init always shows the black hole object.
 * When entering, it also copies the planet's sprite onto every SpriteRenderer under the second
 * object and shows that object; when leaving, it hides it. Reset hides both. The static durations
 * are timing constants that this class exposes but never reads itself.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 基地虫洞效果控制
/// </summary>
public class _BaseWarpEffectControl : MonoBehaviour
{
    public static readonly float _warpFlashDur = 4f;
    public static readonly float _warpFlashDur_leave = 2f;
    public static readonly float _warpFlashDur_enter = 2.5f;
    public static readonly float _warpFlashDur_enterDelay = 2f;

    [SerializeField]
    private GameObject _objBlackHole;
    [SerializeField]
    private GameObject _objEmp;

    public void Reset()
    {
        _objBlackHole.SetActive(false);
        _objEmp.SetActive(false);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="_isEntry">true：进入自己基地;false:离开ｆ</param>
    public void Init(bool _isEntry=false, GameObject objPlanet=null)
    {
        _objBlackHole.SetActive(true);
        if (_isEntry)
        {
            // When _isEntry is true, objPlanet must be supplied and have a SpriteRenderer under
            // it; the null default only works for the leaving case.
            var _sprite = objPlanet.GetComponentInChildren<SpriteRenderer>().sprite;
            foreach (var item in _objEmp.GetComponentsInChildren<SpriteRenderer>())
            {
                item.sprite = _sprite;
            }
            _objEmp.SetActive(true);
        }
        else
        {
            _objEmp.SetActive(false);
        }

    }
}
