/*
 * Loading alert view holding a message text and an optional background image; it sizes nothing and
 * has no callbacks, and Close destroys its whole object.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
/// <summary>
///  对话框显示类 文字提示
/// </summary>
public class _AlertLoading : MonoBehaviour
{
    #region Fields

    /// <summary>
    /// alert内容文本
    /// </summary>

    [Tooltip("alert内容文本")]
    [SerializeField]
    private Text _alertText;
    [SerializeField]
    private Image _imageBg;

    #endregion Fields

    #region Methods

    /// <summary>
    /// Toggles the background image's whole object, not just the Image component.
    /// </summary>
    public void SetBackgroundEnable(bool enable)
    {
        _imageBg.gameObject.SetActive(enable);
    }

    public void SetText(string msg)
    {
        _alertText.text = msg;
    }



    public void Close()
    {
        if (gameObject)
            GameObject.Destroy(gameObject);
    }

    #endregion Methods
}
