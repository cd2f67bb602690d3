/*
 * Shows a one-line battle notice that scrolls left. DoStart kills any earlier tween, fills in the
 * user name, places the text at x 300 and tweens its local x to -800 over five seconds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _SBG_broadcast : MonoBehaviour
{

    [SerializeField]
    Text _text;

    const float _p1 = -292, _p2 = -800;
    private void Reset()
    {
        var rect = _text.rectTransform;
        rect.anchoredPosition3D = new Vector3(_p1, 0, 0);
        rect.DOKill();
    }

    public void DoStart(string uname)
    {
        Reset();
        _text.text = string.Format(
            Lang.Get("[战役通知]敌方<Color=#ffcc00ff>土星</Color>由我方{0}率众成功占领。"), uname);
        var rect = _text.rectTransform;
        rect.anchoredPosition3D = new Vector3(300, 0, 0);
        _text.transform.DOLocalMoveX(_p2, 5f, true);

    }
}
