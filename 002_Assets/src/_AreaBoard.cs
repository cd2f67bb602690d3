/*
 * Shows an area name as a banner whose image and text fade in over 1.2 s and then fade out over
 * 0.8 s. Awake caches the first Image and Text found under the object and hides them. Every
 * ShowArea call starts with Reset, which kills running tweens, so a new name restarts the
 * animation from the beginning.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _AreaBoard : MonoBehaviour {

    private Image _img;
    private Text _txt;

    void Awake()
    {
        _img = gameObject.GetComponentInChildren<Image>();
        _txt = gameObject.GetComponentInChildren<Text>();
        Reset();
    }
    public void ShowArea(string AreaName)
    {
        Reset();
        _txt.text = AreaName;
        // Alpha is forced to 0 here so the fade always starts invisible, whatever state an
        // interrupted earlier call left behind.
        _img.color = new Color(_img.color.r, _img.color.g, _img.color.b, 0);
        _txt.color = new Color(_txt.color.r, _txt.color.g, _txt.color.b, 0);
        _img.gameObject.SetActive(true);
        _txt.gameObject.SetActive(true);
        // Only the image's fade-out ends with Reset; the text's fade-out has no callback and
        // relies on this one to deactivate both objects.
        _img.DOFade(1f, 1.2f).OnComplete(() =>
        {
            _img.DOFade(0f, 0.8f).OnComplete(() =>
            {
                Reset();
            });
        });
        _txt.DOFade(1f, 1.2f).OnComplete(() =>
        {
            _txt.DOFade(0f, 0.8f);
        });
    }


    private void Reset()
    {
        _img.DOKill();
        _img.gameObject.SetActive(false);
        _txt.DOKill();
        _txt.gameObject.SetActive(false);
    }
}
