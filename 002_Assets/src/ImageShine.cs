/*
 * Makes an Image pulse three times when it starts. A DOTween sequence fades it to grey over half a
 * second and back to white over one second, three times, for 4.5 seconds in all.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ImageShine : MonoBehaviour
{
    Image _img;

    float _doTm = 1;

    static Color[] _colors = new Color[] { Color.white, new Color(0.4f, 0.4f, 0.4f)};

    void Awake()
    {
        _img = GetComponent<Image>();
    }

    private void Start()
    {

        DOTween.Sequence().
            Append(_img.DOColor(_colors[1], _doTm / 2)).
            Append(_img.DOColor(_colors[0], _doTm)).
            Append(_img.DOColor(_colors[1], _doTm / 2)).
            Append(_img.DOColor(_colors[0], _doTm)).
            Append(_img.DOColor(_colors[1], _doTm / 2)).
            Append(_img.DOColor(_colors[0], _doTm));

    }
}
