/*
 * Animates a building's name label and its background together. DoNameTweenStart fades both in
 * while sliding them up from a point below the label's original position. DoNameTweenEnd fades
 * them out while sliding up past it, then hides both. Positions are captured on the first
 * DoNameTweenStart, so it must run before DoNameTweenEnd. _tweener holds the running sequence, and
 * each new call completes and kills that sequence first.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _BuildingDetail
{
    private Image _imgNameBack;
    private Text _textName;

    private Tween _tweener;
    private Vector3 _originPos;
    private Vector3 _startPos;
    private Vector3 _endPos;

    public Transform _nameTransform { get; private set; }
    public Transform _bgTransform { get; private set; }

    /// <summary>
    /// Used as the duration of every fade and move.
    /// </summary>
    private readonly float _fadeTime = 0.3f;
    private readonly float _moveDistance = 5f;
    private readonly Color _colorClear = new Color(1, 1, 1, 0);

    public _BuildingDetail(Transform name, Transform bg)
    {
        _nameTransform = name;
        _bgTransform = bg;
        _imgNameBack = UguiExtension.FindImage(bg, "Image");
        _textName = UguiExtension.FindText(name, "Text");
    }

    bool Inited;

    public void UpdateUI(int BuildingType)
    {
        _textName.text = Cfg.Building.GetBuildingName(BuildingType);
        // Background width follows the text: e.g. a 80-wide name gives a 100 by 42 background.
        _imgNameBack.rectTransform.sizeDelta = new Vector2(_textName.preferredWidth + 20f, 42f);
    }

    public void DoNameTweenStart()
    {
        if (_tweener != null)
        {
            // Kill(true) completes the old sequence first, so its OnComplete state is applied
            // before the new tween overrides it.
            _tweener.Kill(true);
        }

        if (!Inited)
        {
            Inited = true;
            _originPos = _nameTransform.localPosition;
            // With the label at y 100 and _moveDistance 5, the start is y 95 and the end is y 105.
            _startPos = _nameTransform.localPosition - Vector3.up * _moveDistance;
            _endPos = _nameTransform.localPosition + Vector3.up * _moveDistance;
        }

        _nameTransform.gameObject.SetActive(true);
        _bgTransform.gameObject.SetActive(true);

        _nameTransform.localPosition = _startPos;
        // The background is placed at positions derived from the name label, not from its own.
        _bgTransform.localPosition = _startPos;
        _textName.color = _colorClear;
        _imgNameBack.color = _colorClear;

        var seq = DOTween.Sequence();
        seq.Join(_textName.DOFade(1, _fadeTime));
        seq.Join(_imgNameBack.DOFade(1, _fadeTime));

        seq.Join(_nameTransform.DOLocalMoveY(_originPos.y, _fadeTime));
        seq.Join(_bgTransform.DOLocalMoveY(_originPos.y, _fadeTime));

        // Forces the final colours exactly once the sequence completes.
        seq.OnComplete(() =>
        {
            _textName.color = Color.white;
            _imgNameBack.color = Color.white;
            _tweener = null;
        });
        _tweener = seq;
    }

    public void DoNameTweenEnd()
    {
        if (_tweener != null)
        {
            _tweener.Kill(true);
        }

        _nameTransform.gameObject.SetActive(true);
        _bgTransform.gameObject.SetActive(true);

        _nameTransform.localPosition = _originPos;
        _bgTransform.localPosition = _originPos;
        _textName.color = Color.white;
        _imgNameBack.color = Color.white;

        var seq = DOTween.Sequence();
        seq.Join(_textName.DOFade(0, _fadeTime));
        seq.Join(_imgNameBack.DOFade(0, _fadeTime));

        seq.Join(_nameTransform.DOLocalMoveY(_endPos.y, _fadeTime));
        seq.Join(_bgTransform.DOLocalMoveY(_endPos.y, _fadeTime));

        seq.OnComplete(() =>
        {
            _textName.color = _colorClear;
            _imgNameBack.color = _colorClear;
            // Both objects end hidden and fully transparent, ready for the next DoNameTweenStart.
            _nameTransform.gameObject.SetActive(false);
            _bgTransform.gameObject.SetActive(false);
            _tweener = null;
        });
        _tweener = seq;
    }

    public void StopTween()
    {
        if (_tweener != null)
        {
            _tweener.Kill(true);
        }
    }
}
