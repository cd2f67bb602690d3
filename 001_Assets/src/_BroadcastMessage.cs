/*
 * Runs one scrolling banner line: Show sets the text, places it at x = half the mask width and
 * starts a sequence that scrolls it left at 120 units per second twice, then hides the object and
 * calls the completion callback. Show and Close kill any running sequence first, and Close also
 * hides the panel and calls the last stored callback, so a waiting message can follow.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class _BroadcastMessage
{
    private Text _text;
    private Button _closeBtn;
    private Transform _mask;
    private GameObject _effect;

    private GameObject gameObject;
    private float _speed = 120f;

    private float _maskWidth;
    private RectTransform _transform;
    private Tween _tween;
    private Action completeOneMsg;
    public _BroadcastMessage(GameObject go)
    {
        gameObject = go;
        var objTransform = gameObject.transform;

        _text = UguiExtension.Find<Text>(objTransform, "UI/Mask/Text_Msg", true);
        _closeBtn = UguiExtension.Find<Button>(objTransform, "UI/Image", true);
        _mask = UguiExtension.Find<Transform>(objTransform, "UI/Mask", true);
        _effect = objTransform.Find("PFB_star radio_start").gameObject;

        if (_transform == null) _transform = _mask.GetComponent<RectTransform>();
        _maskWidth = _transform.sizeDelta.x;

        _closeBtn.onClick.AddListener(Close);
    }

    //播放文本组件对应的动效
    public void PalyEffect()
    {
        //先反激活再激活，重置动效
        _effect.SetActive(false);
        _effect.SetActive(true);
    }


    //隐藏动效
    public void NotShowEffect()
    {
        _effect.SetActive(false);
    }

    public void Show(string msg, Action onComplete)
    {
        if (_tween != null) _tween.Kill();
        gameObject.SetActive(true);
        _text.text = msg;
        InitPosition();
        DoMove(onComplete);
    }

    public void Close()
    {
        // Killing the sequence stops tween2's completion from running, so Close is the only place
        // the callback fires for this message.
        if (_tween != null) _tween.Kill();
        gameObject.SetActive(false);
        if(completeOneMsg != null)
            completeOneMsg();
    }

    private void DoMove(Action onComplete)
    {
        completeOneMsg = onComplete;
        // The text ends fully past the left edge: with a 600-wide mask and 300-wide text it
        // travels 900 units, taking 7.5 s per pass, 15 s in total.
        var startX = -_maskWidth / 2 - _text.preferredWidth;
        var distance = _maskWidth + _text.preferredWidth;
        // The first pass snaps the text back to its start so the second pass repeats the scroll.
        var tween1 = _text.transform.DOLocalMoveX(startX, distance / _speed, true).SetEase(Ease.Linear).OnComplete(InitPosition);
        var tween2 = _text.transform.DOLocalMoveX(startX, distance / _speed, true).SetEase(Ease.Linear).OnComplete(() => { gameObject.SetActive(false); onComplete(); });
        _tween = DOTween.Sequence().Append(tween1).Append(tween2);
    }

    private void InitPosition()
    {
        _text.transform.localPosition = new Vector3(_maskWidth / 2, 0, 0);
    }
}
