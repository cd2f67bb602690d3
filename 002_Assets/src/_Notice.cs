/*
 * Shows one news entry's text in a panel that destroys itself when either its get button or its
 * close button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Notice : MonoBehaviour
{
    [SerializeField]
    private Text _contentText;
    [SerializeField]
    private Button _getBtn;
    [SerializeField]
    private Button _closeBtn;

    void Start()
    {
        this._getBtn.onClick.AddListener(this.Close);
        this._closeBtn.onClick.AddListener(this.Close);
    }

    public void OnShow(News config)
    {
        // A null entry throws rather than leaving the panel with stale text.
        if (config == null)
        {
            throw new System.Exception("The notic info must not be null!");
        }

        this._contentText.text = config.news;
    }

    private void Close()
    {
        Destroy(this.gameObject);
    }

}
